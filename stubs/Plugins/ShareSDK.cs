// Stand-in for the ShareSDK social sign-in and share plug-in (cn.sharesdk.unity3d): no platform app, so every request answers cancelled.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { SinaWeibo, WeChat, QQ }

    public class ShareContent
    {
        readonly Hashtable content = new Hashtable();
        public void SetText(string text) { content["text"] = text; }
        public void SetTitle(string title) { content["title"] = title; }
        public void SetUrl(string url) { content["url"] = url; }
        public void SetImageUrl(string imageUrl) { content["imageUrl"] = imageUrl; }
    }

    public class ShareSDK : MonoBehaviour
    {
        // state is the game's cn.sharesdk.unity3d.ResponseState as an int; this stand-in always answers 3 (Cancel) with no data.
        public delegate void EventHandler(int reqID, int state, PlatformType type, Hashtable data);
        const int Cancel = 3;
        public EventHandler authHandler, shareHandler, showUserHandler;
        int reqID;

        // Answered on a later frame, as the SDK answers after the switch to the platform app, not inside the call.
        int Answer(EventHandler handler, PlatformType type)
        {
            int id = ++reqID;
            StartCoroutine(Later(() => { if (handler != null) handler(id, Cancel, type, null); }));
            return id;
        }

        static IEnumerator Later(System.Action answer)
        {
            yield return null;
            answer();
        }

        public int Authorize(PlatformType platform) { return Answer(authHandler, platform); }
        public int GetUserInfo(PlatformType platform) { return Answer(showUserHandler, platform); }
        public int ShareContent(PlatformType platform, ShareContent content) { return Answer(shareHandler, platform); }
    }
}
