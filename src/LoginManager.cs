/*
 * Records the chosen login method and its credentials in PlayerLocalSetting under "LoginType" and
 * per-method keys. autoLogin later reads these back and sends the matching HTTP login request.
 * WeChat and QQ logins start with ShareMrg.authLogin. Their results pass through
 * disposeShareLoginData, which sends the login request and stores the fields that autoLogin later
 * checks. deletePlayerCode removes every key the other methods write.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using cn.sharesdk.unity3d;

public class LoginManager : SingletonTemplate<LoginManager>
{
    /// <summary>
    /// The request goes out first; a guest login stores only the type, because it has no
    /// credentials.
    /// </summary>
    public void guestLogin()
    {
        SingletonTemplate<HttpReq>.Singleton.reqGuestLogin();
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "Guest");
    }


    /// <summary>
    /// Sends no request; it only stores values that autoLogin replays under the "IDPassWord" type.
    /// </summary>
    public void setPlayerPassword(string username, string password)
    {
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "IDPassWord");
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("username", username);
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("password", password);
    }

    /// <summary>
    /// Does nothing when no LoginType is stored or when the stored value matches none of the four
    /// cases.
    /// </summary>
    public void autoLogin()
    {
        if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("LoginType"))
        {
            switch (SingletonTemplate<PlayerLocalSetting>.Singleton.getData("LoginType"))
            {
                case "Guest":
                    SingletonTemplate<HttpReq>.Singleton.reqGuestLogin();
                    break;
                case "IDPassWord":
                    // Both keys must exist; if either is missing, the player only sees a tip
                    // saying the credentials expired and asking to log in again.
                    if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("username") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("password"))
                    {
                        Hashtable hash = new Hashtable();
                        hash.Add("username", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("username"));
                        hash.Add("password", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("password"));
                        // Only the username/password path adds the platform field to its request.
                        hash.Add("platform", AppConst.GetPlatform());
                        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/login", hash);
                        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("自动登录中...");
                    }
                    else
                    {
                        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("帐号密码过期,请重新登录");
                    }
                    break;
                case "WX":
                    // All three WeChat keys are needed to replay silently; otherwise a fresh
                    // interactive WeChat authorization starts.
                    if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("openId") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("iconUrlWX") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("nameWX"))
                    {
                        Hashtable hash = new Hashtable();
                        hash.Add("openId", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("openId"));
                        // The local keys carry WX or QQ suffixes so both methods can be stored
                        // side by side, while both requests use the same field names iconUrl and
                        // name.
                        hash.Add("iconUrl", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("iconUrlWX"));
                        hash.Add("name", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("nameWX"));
                        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/wxLogin", hash);
                    }
                    else
                    {
                        reqWeChatLogin();
                    }
                    break;
                case "QQ":

                    // Same pattern as WeChat: with all three QQ keys it replays the request, and
                    // with any key missing it falls back to interactive QQ authorization.
                    if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("userID") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("iconUrlQQ") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("nameQQ"))
                    {
                        Hashtable hash = new Hashtable();
                        hash.Add("userID", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("userID"));
                        hash.Add("iconUrl", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("iconUrlQQ"));
                        hash.Add("name", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("nameQQ"));
                        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/QQlogin", hash);
                    }
                    else
                    {
                        reqQQLogin();
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Clears the keys written by setPlayerPassword, guestLogin and disposeShareLoginData for both
    /// platforms.
    /// </summary>
    public void deletePlayerCode()
    {
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("LoginType");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("username");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("password");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("openId");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("iconUrlWX");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("nameWX");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("userID");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("iconUrlQQ");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("nameQQ");
    }

    /// <summary>
    /// Starts the WeChat authorization and opens the service data window; this method sends no
    /// login request itself.
    /// </summary>
    public void reqWeChatLogin()
    {
        SingletonTemplate<ShareMrg>.Singleton.authLogin(PlatformType.WeChat);
        SingletonTemplate<PublicWindowManager>.Singleton.openServiceDataWindow();
    }

    public void reqQQLogin()
    {
        SingletonTemplate<ShareMrg>.Singleton.authLogin(PlatformType.QQ);
        SingletonTemplate<PublicWindowManager>.Singleton.openServiceDataWindow();
    }

    /// <summary>
    /// Maps the auth result keys openID, userIcon and userName into request fields, sends the
    /// request, then stores the same values for autoLogin.
    /// </summary>
    public void disposeShareLoginData(PlatformType platformType, Hashtable result)
    {
        // Only PlatformType.WeChat enters this branch; any other platform type, QQ included, takes
        // the QQ branch below.
        if (platformType == PlatformType.WeChat || platformType == PlatformType.WeChat)
        {
            Hashtable hash = new Hashtable();
            hash.Add("openId", result.HashToString("openID"));
            hash.Add("iconUrl", result.HashToString("userIcon"));
            hash.Add("name", result.HashToString("userName"));
            SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/wxLogin", hash);
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "WX");
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("openId", result.HashToString("openID"));
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("iconUrlWX", result.HashToString("userIcon"));
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("nameWX", result.HashToString("userName"));
        }
        else
        {
            Hashtable hash = new Hashtable();
            hash.Add("userID", result.HashToString("userID"));
            hash.Add("iconUrl", result.HashToString("userIcon"));
            hash.Add("name", result.HashToString("userName"));
            SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/QQlogin", hash);
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "QQ");
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("userID", result.HashToString("userID"));
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("iconUrlQQ", result.HashToString("userIcon"));
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("nameQQ", result.HashToString("userName"));
        }
    }
}
