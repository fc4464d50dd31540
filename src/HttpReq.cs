/*
 * Builds login and head-icon HTTP requests, shows a waiting window while each one is in flight,
 * and handles the replies. Guest and QuickSDK logins go through reqHttp, which always uses the
 * same three callbacks, so every reply is read by loginState's state table. A successful login
 * (state 0) stores the token and user id in PlayerInfo, hands the server list to
 * ServiceListManager and dispatches LoginSuc. The head-icon upload reads that token and user id
 * back from PlayerInfo, so it relies on a prior successful login.
 */
using System.Collections;
using UnityEngine;
using SimpleJSON;
using quicksdk;

public class HttpReq : SingletonTemplate<HttpReq>
{
    /// <summary>
    /// http请求封装
    /// </summary>
    /// <param name="url">请求链接</param>
    /// <param name="param">请求参数</param>
    public void reqHttp( string url, Hashtable param )
    {
        // Whatever endpoint is passed in, the reply is routed to LoginCallback, LoginErrorCallback
        // or LoginTimeoutCallback, each of which first closes the window opened on the next line.
        SingletonTemplate<HttpRequest>.Singleton.Request ( url, param, LoginCallback,LoginErrorCallback,LoginTimeoutCallback);
        SingletonTemplate<PublicWindowManager>.Singleton.openServiceDataWindow ();
    }

    /// <summary>
    /// 游客登陆
    /// </summary>
    public void reqGuestLogin()
    {
        Hashtable kv = new Hashtable ();
        // The device's unique identifier is sent under the key "imei" and serves as the guest
        // identity.
        kv.Add ( "imei", SystemInfo.deviceUniqueIdentifier );
        kv.Add ( "platform", AppConst.GetPlatform () );
        this.reqHttp ("/LoginServer/guestLogin", kv);
    }

    /// <summary>
    /// quicksdk登陆
    /// </summary>
    /// <param name="userInfo"></param>
    public void reqQuickyLogin(quicksdk.UserInfo userInfo)
    {
        Hashtable kv = new Hashtable ();
        // Unlike guest login, the platform value here is the QuickSDK channel type, not
        // AppConst.GetPlatform.
        kv.Add ( "platform", quicksdk.QuickSDK.getInstance ().channelType () );
        kv.Add ( "uid", userInfo.uid );
        kv.Add ( "token", userInfo.token );
        this.reqHttp ("/LoginServer/quickLogin", kv);
    }

    /// <summary>
    /// The waiting window is closed before parsing, so it closes even when the body is not valid
    /// JSON; in that case the method returns without showing any tip.
    /// </summary>
    private void LoginCallback( WWW www )
    {
        SingletonTemplate<PublicWindowManager>.Singleton.closeServiceDataWindow ();
        Hashtable hash = MiniJsonExtensions.ToHashtable ( www.text );
        if (hash == null){ return; }
        this.loginState ( hash );
    }

    /// <summary>
    /// Maps the server's "state" code to a tip and, for some codes, a global event. Not every
    /// negative code is a failure: -8 (password changed), -9 (code sent) and -13 (account bound)
    /// report success. Any code not listed falls to the generic "request failed" tip.
    /// </summary>
    void loginState( Hashtable hash )
    {
        switch ( hash.HashToInt("state") )
        {
            case 0:
                {
                    // These values are read later by reqPushHeadIcon when it builds its upload
                    // form.
                    SingletonTemplate<PlayerInfo>.Singleton.SetToken ( hash.HashToString ( "token" ) );
                    SingletonTemplate<PlayerInfo>.Singleton.SetUserId ( hash.HashToString ( "userID" ) );

                    Hashtable[] hashArr = hash.HashToHashArr ( "servers" );
                    SingletonTemplate<ServiceListManager>.Singleton.setServiceList ( hashArr );

                    // LoginSuc is dispatched only after PlayerInfo and the server list are filled,
                    // so listeners can read them at once.
                    SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)EventId.LoginSuc , null);
                    SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("登录成功", 2f);
                }
                break;
            case -1:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("重复绑定", 2f);
                break;
            case -2:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("用户名已存在", 2f);
                break;
            case -3:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("验证码错误", 2f);
                break;
            case -4:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("帐号或者密码错误", 2f);
                // Among the failure codes, only -4 (wrong account or password) also dispatches
                // LoginFailed.
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)EventId.LoginFailed, null); 
                break;
            case -5:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("错误的游客ID", 2f);
                break;
            case -6:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("用户名不存在", 2f);
                break;
            case -7:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("手机号码已经注册", 2f);
                break;
            case -8:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("修改密码成功", 2f);
                // A password change reports success through this negative code and the
                // ChangePassWordSuc event.
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)EventId.ChangePassWordSuc, null);
                break;
            case -9:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("获取验证码成功", 2f);
                break;
            case -10:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("获取验证码失败", 2f);
                break;
            case -11:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("帐号过期,请重新登录", 2f);
                break;
            case -12:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("未知渠道,请联系游戏管理员.", 2f);
                break;
            case -13:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("绑定帐号成功", 2f);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)EventId.BindSuc, null);
                break;
            default:
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow ("请求失败", 2f);
                break;
        }
    }

    /// <summary>
    /// Runs when the request itself fails rather than returning a state, and shows a "server not
    /// started" tip.
    /// </summary>
    private void LoginErrorCallback()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.closeServiceDataWindow();
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("服务器尚未开启", 2f);
    }

    private void LoginTimeoutCallback()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.closeServiceDataWindow();
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("超时", 2f);
    }

    //头像
    public void reqPushHeadIcon( byte[] bytes )
    {
        // Sent as a multipart form so the raw image bytes can go with the identity fields from
        // PlayerInfo.
        WWWForm form = new WWWForm ();
        form.AddField ( "token", SingletonTemplate<PlayerInfo>.Singleton.token );
        form.AddField ( "userID", SingletonTemplate<PlayerInfo>.Singleton.userId );
        form.AddField ( "roleId" , SingletonTemplate<PlayerInfo>.Singleton.roleId.ToString() );
        // The upload's content type is worked out from the image bytes by Tools.GetImageFormat.
        form.AddBinaryData ( "headIcon", bytes , Tools.GetImageFormat ( bytes ) );
        // Unlike reqHttp, this builds the full URL from HttpUrl itself and passes only success and
        // error callbacks, with no timeout callback.
        SingletonTemplate<HttpRequest>.Singleton.RequestWebForm ( SingletonTemplate<HttpRequest>.Singleton.HttpUrl + "/LoginServer/SubmitHeadIcon", form , PushCallBack, PushLose );
        SingletonTemplate<PublicWindowManager>.Singleton.openServiceDataWindow ();
    }

    void PushCallBack( WWW www )
    {
        SingletonTemplate<PublicWindowManager>.Singleton.closeServiceDataWindow ();
        Hashtable json = MiniJsonExtensions.ToHashtable ( www.text );
        if (json == null){ return; }
        int state = json.HashToInt ( "state" );
        // Only state 0 counts as success; every other value shows the failure tip.
        if( state == 0 ) // ok
        {
            // The returned URL is saved locally and then passed on to
            // PlayerService.reqUploadHeadIcon.
            SingletonTemplate<PlayerInfo>.Singleton.setHeadUrl ( json.HashToString ( "headIconUrl" ) );
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("上传头像成功", 2f);
            SingletonTemplate<PlayerService>.Singleton.reqUploadHeadIcon( json.HashToString ( "headIconUrl" ) );
        }
        else
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("上传头像失败", 2f);
        }
    }

    /// <summary>
    /// Shows the same failure tip as a non-zero state, and also logs the error text.
    /// </summary>
    void PushLose( string error )
    {
        SingletonTemplate<PublicWindowManager>.Singleton.closeServiceDataWindow ();
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("上传头像失败", 2f);
        Debug.LogError ( error );
    }
}
