/*
 * Child window that shows a player's personal space in two web views, a friends tab and a hot tab,
 * plus follow and add-friend buttons when the viewed player is someone else. The roleId arrives as
 * the window parameter, and each tab loads its URL only the first time it is chosen, as tracked by
 * resFriends and resHot. The web views are hidden and reshown along with the window. On close, a
 * request goes to the address in global bean 1058, both views are closed and the flags are reset.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// 玩家个性空间界面
public class WindowPlayerSpace : BaseUIChildWindow
{
    private UIWebview webview_friends;
    private UIWebview webview_hot;
    private long roleId;

    private bool resFriends = false;
    private bool resHot = false;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        webview_friends = getComponent<UIWebview>("com_webview_friends");
        webview_hot = getComponent<UIWebview>("com_webview_hot");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btnEditorMood", EditorMood);
        addButtonListener("btnAddFriends", AddFriends);
        addButtonListener("btnFollow", Follow);

        GED.Singleton.ED.addListener(101081, BuildMoodFinished);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(101081, BuildMoodFinished);
    }

    protected override void onShow()
    {
        base.onShow();
        // The parameter must be a boxed long; WindowPersonalInfo passes roleId here.
        roleId = (long)mWinParam;

        UGUITabGroup tabGroup = getComponent<UGUITabGroup>("com_tab");
        tabGroup.OnSelected(TabChangeEvent);
        tabGroup.transform.Find("tab2").gameObject.SetActive(false);

        SetInfo();
    }

    public override void onClose()
    {
        base.onClose();
        // The closing request is sent before the views are torn down; resetting the flags
        // afterwards makes a reopened window load both pages again.
        closeWindowHttp();
        webview_friends.Close();
        webview_hot.Close();
        webview_friends = null;
        webview_hot = null;
        resFriends = false;
        resHot = false;
    }

    //窗口关闭访问http
    void closeWindowHttp()
    {
        Data.Beans.t_globalBean globalBean = BeanFactory.getGlobalBean(1058);
        if (globalBean == null)
        { return; }

        StringBuilder sb = new StringBuilder();
        sb.Append(globalBean.t_string_param);
        sb.Append("id=");
        sb.Append(PlayerInfo.Singleton.roleId.ToString());

        // No callbacks are passed, so the reply is ignored; the request carries the local player's
        // roleId, not the viewed one.
        WWWLoader.Singleton.addRequest(sb.ToString(), 5.0f, null, null, null);
    }

    public override void onDesappear()
    {
        base.onDesappear();
        // Only a view that is currently active is hidden when the window is covered, and onDisplay
        // reshows the same one.
        if (webview_friends.isActive)
        {
            webview_friends.HideView(null);
        }
        if (webview_hot.isActive)
        {
            webview_hot.HideView(null);
        }
    }
    public override void onDisplay()
    {
        base.onDisplay();
        if (webview_friends.isActive)
        {
            webview_friends.ShowView(null);
        }
        if (webview_hot.isActive)
        {
            webview_hot.ShowView(null);
        }
    }
    void SetInfo()
    {
        // When viewing yourself, the mood editor is shown and the other-player controls are
        // hidden. For another player, follow versus already-followed depends on the hidden list,
        // and add-friend shows only if the player is not already a friend.
        bool self = PlayerInfo.Singleton.roleId == roleId;
        getGameobject("obj_other").SetActive(!self);
        getGameobject("btnEditorMood").SetActive(self);

        if (!self)
        {
            bool isMyFriend = FriendService.Singleton.getPlayerIsMyFriend(roleId);
            bool isMyHidden = FriendService.Singleton.getPlayerIsMyHidden(roleId);
            getGameobject("btnFollow").SetActive(!isMyHidden);
            getGameobject("btnAlreadyFollow").SetActive(isMyHidden);
            getGameobject("btnAddFriends").SetActive(!isMyFriend);
        }
    }

    void BuildMoodFinished(BaseEvent e)
    {
        // If the friends view is not active, clearing resFriends makes the next switch to tab 0
        // load it again; otherwise it reloads at once with prefix + "42/uid/42" for roleId 42.
        if (!webview_friends.isActive) { resFriends = false; return; }
        string toId = roleId + "/uid/" + roleId;
        webview_friends.OpenWebview(BeanFactory.getGlobalBean(1056).t_string_param + toId);
    }
    void EditorMood()
    {
        WindowManager.Singleton.open("WindowBuildMood", null, UILayout.Center, UILayer.Popup);
    }
    void AddFriends()
    {
        // The button is hidden at once, before any reply, so it cannot be tapped again to send a
        // second request.
        getGameobject("btnAddFriends").SetActive(false);
        FriendService.Singleton.reqAddFriend(roleId, string.Empty);
    }
    void Follow()
    {
        getGameobject("btnFollow").SetActive(false);
        getGameobject("btnAlreadyFollow").SetActive(true);
        FriendService.Singleton.reqAddHiddenLover(roleId, 1);
    }

    void TabChangeEvent(int p)
    {
        string url = string.Empty;
        // Your own space uses the bean 1050 prefix plus "?id=" and roleId. Another player's space
        // uses the bean 1059 prefix plus their roleId, "/uid/" and the viewer's roleId; for
        // example, viewing 42 as 7 gives prefix + "42/uid/7".
        if (roleId == PlayerInfo.Singleton.roleId)
        {
            url = BeanFactory.getGlobalBean(1050).t_string_param + "?id=" + roleId;
        }
        else
        {
            url = BeanFactory.getGlobalBean(1059).t_string_param + roleId + "/uid/" + PlayerInfo.Singleton.roleId;
        }

        switch (p)
        {
            case 0:
                webview_friends.gameObject.SetActive(true);
                webview_hot.gameObject.SetActive(false);
                // Both the GameObject and the web view's own active state are switched, because
                // onDesappear, onDisplay and BuildMoodFinished check isActive to decide which view
                // to touch.
                webview_friends.SetActive(true);
                webview_hot.SetActive(false);

                if (!resFriends)
                {
                    webview_friends.OpenWebview(url);
                    resFriends = true;
                }
                break;
            case 1:
                webview_friends.gameObject.SetActive(false);
                webview_hot.gameObject.SetActive(true);
                webview_friends.SetActive(false);
                webview_hot.SetActive(true);
                if (!resHot)
                {
                    // The hot tab loads the same URL with "&hot=1" appended.
                    url += "&hot=1";
                    webview_hot.OpenWebview(url);
                    resHot = true;
                }
                break;
        }
    }

}
