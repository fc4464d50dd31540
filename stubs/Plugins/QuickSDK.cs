// Stand-in for the QuickSDK channel sign-in and payment SDK (namespace quicksdk): no channel account, and payment always answers unpaid.
using UnityEngine;

namespace quicksdk
{
    public class UserInfo { public string uid, token; }
    public class ErrorMsg { public string errMsg; }
    public class PayResult { public string orderId, cpOrderId, extraParam; }

    public class GameRoleInfo
    {
        public string serverID, serverName, gameRoleName, gameRoleID, gameRoleBalance, vipLevel, gameRoleLevel, partyName, roleCreateTime;
        public string gameRoleGender, gameRolePower, partyId, profession, professionId, partyRoleId, partyRoleName, friendlist;
    }

    public class OrderInfo
    {
        public string goodsID, goodsName, cpOrderID, extrasParams;
        public double amount;
        public int count;
    }

    public abstract class QuickSDKListener : MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onInitFailed(ErrorMsg message);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onLoginFailed(ErrorMsg errMsg);
        public abstract void onLogoutSuccess();
        public abstract void onExitSuccess();
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onPayCancel(PayResult payResult);
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onPaySuccess(PayResult payResult);
    }

    public class QuickSDK
    {
        static readonly QuickSDK instance = new QuickSDK();
        QuickSDKListener listener;

        // Test hook only (nothing in the game or the Player sets it): when true, the next pay answers paid, once.
        public static bool TestNextPayPaid;

        public static QuickSDK getInstance() { return instance; }
        public void setListener(QuickSDKListener l) { listener = l; }
        public int channelType() { return 0; }

        public void login() { if (listener != null) listener.onLoginFailed(new ErrorMsg { errMsg = "no channel account" }); }
        public void logout() { }
        public void createRole(GameRoleInfo role) { }
        public void updateRole(GameRoleInfo role) { }
        public void enterGame(GameRoleInfo role) { }
        public bool isChannelHasExitDialog() { return false; }
        public void exit() { if (listener != null) listener.onExitSuccess(); }
        public void exitGame() { Application.Quit(); }

        public void pay(OrderInfo order, GameRoleInfo role)
        {
            bool paid = TestNextPayPaid;
            TestNextPayPaid = false;
            if (listener == null) return;
            // No channel, no channel order: the game's own order id comes back, and an unpaid payment is a cancelled one.
            var r = new PayResult { orderId = order.cpOrderID, cpOrderId = order.cpOrderID, extraParam = order.extrasParams };
            if (paid) listener.onPaySuccess(r); else listener.onPayCancel(r);
        }
    }
}
