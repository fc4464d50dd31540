/*
 * Wires the ShareSDK callbacks to this singleton and runs two flows through them. Sign-in
 * authorises a platform and, on success, asks for its user info, whose Hashtable goes to
 * LoginManager once the service data window closes. Sharing builds a ShareContent and, on success,
 * reports the platform's number to PlayerService. Each failure, in either flow, closes that window
 * and shows a short tip.
 */
using System.Collections;
using cn.sharesdk.unity3d;

/// <summary>
/// Signs in and shares through the ShareSDK component that GameManager adds: an authorised platform
/// is asked for its user, whose data LoginManager sends to the login server.
/// </summary>
public class ShareMrg : SingletonTemplate<ShareMrg>
{
    private ShareSDK mSdk;

    public void initSdk(ShareSDK sdk)
    {
        // initSdk must run before any other call, because the rest use mSdk without a null check;
        // it also replaces any handlers already set on the component.
        mSdk = sdk;
        mSdk.authHandler = onAuthResult;
        mSdk.showUserHandler = onUserResult;
        mSdk.shareHandler = onShareResult;
    }

    public void authLogin(PlatformType type)
    {
        mSdk.Authorize(type);
    }

    public void shareToWeChatFriend(string title, string text, string url, string imageUrl, PlatformType type)
    {
        share(title, text, url, imageUrl, type);
    }

    public void shareToQQFriend(string title, string text, string url, string imageUrl, PlatformType type)
    {
        share(title, text, url, imageUrl, type);
    }

    public void shareToSinaWeiBo(string title, string text, string url)
    {
        share(title, text, url, null, PlatformType.SinaWeibo);
    }

    private void share(string title, string text, string url, string imageUrl, PlatformType type)
    {
        ShareContent content = new ShareContent();
        content.SetTitle(title);
        content.SetText(text);
        content.SetUrl(url);
        // The image is optional: Sina Weibo shares pass null and send only the title, the text and
        // the link.
        if (imageUrl != null)
            content.SetImageUrl(imageUrl);
        mSdk.ShareContent(type, content);
    }

    private void onAuthResult(int reqID, int state, PlatformType type, Hashtable data)
    {
        if (state == (int)ResponseState.Success)
        {
            mSdk.GetUserInfo(type);
            return;
        }
        onFailed(state);
    }

    private void onUserResult(int reqID, int state, PlatformType type, Hashtable data)
    {
        if (state == (int)ResponseState.Success)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.closeServiceDataWindow();
            SingletonTemplate<LoginManager>.Singleton.disposeShareLoginData(type, data);
            return;
        }
        onFailed(state);
    }

    private void onShareResult(int reqID, int state, PlatformType type, Hashtable data)
    {
        if (state == (int)ResponseState.Success)
            SingletonTemplate<PlayerService>.Singleton.reqShareSuc((int)type);
        else
            onFailed(state);
    }

    private void onFailed(int state)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.closeServiceDataWindow();
        // A Cancel state picks the first tip text and any other failed state picks the second;
        // both are shown with a duration argument of 2f.
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(state == (int)ResponseState.Cancel ? "已取消" : "授权失败", 2f);
    }
}
