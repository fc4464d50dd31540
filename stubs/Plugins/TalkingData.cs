// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount, TDGAMission, TDGAVirtualCurrency): accepts calls, sends nothing.
using System;
using System.Collections.Generic;

public enum AccountType { ANONYMOUS, REGISTERED, QQ, TYPE1, TYPE2 }

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { }
    public static void OnEnd() { }
    public static void OnKill() { }
    public static void OnEvent(string actionId, Dictionary<string, object> parameters) { }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId) { return new TDGAAccount(); }
    public void SetAccountType(AccountType type) { }
    public void SetLevel(int level) { }
    public void SetGameServer(string gameServer) { }
    public void SetAccountName(string accountName) { }
    public void SetAge(int age) { }
    public void SetGender(Enum gender) { } // the game's own Gender enum
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { }
    public static void OnCompleted(string missionId) { }
    public static void OnFailed(string missionId, string cause) { }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) { }
    public static void OnChargeSuccess(string orderId) { }
}
