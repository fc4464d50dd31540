/*
 * Receives QuickSDK callbacks and routes them. Init results and login failures only show a
 * two-second tip. Login, logout, account switch and payment outcomes are passed to the
 * QuickManager singleton, which does the follow-up work. An exit result ends the game through
 * QuickSDK.exitGame.
 */
using UnityEngine;
using quicksdk;

public class EventHandle : QuickSDKListener
{
    void Start()
    {
        // QuickManager.Awake already registers this component as the listener, so this call
        // repeats that registration when Start runs.
        QuickSDK.getInstance().setListener(this);
    }

    public override void onInitSuccess()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("初始化成功", 2f);
    }

    public override void onInitFailed(ErrorMsg message)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("初始化失败:" + message.errMsg, 2f);
    }

    public override void onLoginSuccess(UserInfo userInfo)
    {
        //登录成功，获取userInfo
        SingletonBehaviour<QuickManager>.Singleton.resLoginSuc(userInfo);
    }

    public override void onLoginFailed(ErrorMsg errMsg)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("登录失败:" + errMsg.errMsg, 2f);
    }

    public override void onLogoutSuccess()
    {
        SingletonBehaviour<QuickManager>.Singleton.resLogout();
    }

    public override void onExitSuccess()
    {
        QuickSDK.getInstance().exitGame();
    }

    public override void onSwitchAccountSuccess(UserInfo userInfo)
    {
        SingletonBehaviour<QuickManager>.Singleton.resChangeIdSuc(userInfo);
    }
    public override void onPayCancel(PayResult payResult)
    {
        SingletonBehaviour<QuickManager>.Singleton.resPayCancel(payResult);
    }

    public override void onPayFailed(PayResult payResult)
    {
        SingletonBehaviour<QuickManager>.Singleton.resPayFailed(payResult);
    }

    public override void onPaySuccess(PayResult payResult)
    {
        SingletonBehaviour<QuickManager>.Singleton.resPaySuc(payResult);
    }
}
