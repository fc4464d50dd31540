/*
 * Drives the main screen. It caches the buttons and the small tip markers under several of them,
 * and wires each button to one of three actions: open a window, reload UIScene with a window name,
 * or request a match. It also registers event handlers that refresh the tip markers.
 * cacheComponents must run before addListeners and onShow, because both use the cached fields and
 * the chat component it builds. On show it opens the player property window, sets up chat for the
 * main scene and recomputes the tip markers from current service state. It then opens either the
 * guide or the daily pop-ups. removeListeners unregisters the same event handlers that
 * addListeners registered.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 游戏主界面
/// </summary>
public class WindowMainScreen : BaseUIWindow
{
    /// <summary>
    /// Each button field is registered in addListeners. Other buttons, such as btn_charcter,
    /// btn_singleMode, btn_rune, btn_VipCard, btn_sin and btn_task, have no field and are wired by
    /// name instead.
    /// </summary>
    private Button btn_bag;
    private Button btn_match;
    private Button btn_Mail;
    private Button btn_startGame;
    private Button btn_Store;
    private Button btn_Friend;
    private Button btn_Corps;
    private Button btn_Box;
    private Button btn_Activity;
    private Button btn_Gift;

    /// <summary>
    /// Tip markers are child objects of their buttons, shown or hidden by the set*Point methods.
    /// Only objBoxTip is driven purely by event data instead of by querying a service.
    /// </summary>
    private GameObject objFriendTip;
    private GameObject objMailTip;
    private GameObject objSign;
    private GameObject objTask;
    private GameObject objVipcard;
    private GameObject objBoxTip;
    /// <summary>
    /// Wraps the ins_UIChatCompent sub-interface. Its methods are registered as event handlers, so
    /// it must be built in cacheComponents before addListeners runs.
    /// </summary>
    UIChatCompent UIChat;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        btn_Corps = this.getComponent<Button>("btn_corps");
        btn_Box = this.getComponent<Button>("btn_box");
        btn_Activity = this.getComponent<Button>("btn_activity");
        btn_bag = this.getComponent<Button>("btn_bag");
        btn_match = this.getComponent<Button>("btn_match");
        btn_Mail = this.getComponent<Button>("btn_mail");
        btn_startGame = this.getComponent<Button>("btn_startGame");
        btn_Store = this.getComponent<Button>("btn_store");
        btn_Friend = this.getComponent<Button>("btn_friends");
        btn_Gift = this.getComponent<Button>("btn_gift");

        // Transform.Find returns null when no child has that name, so a renamed marker makes the
        // .gameObject access throw here and stops the rest of the caching.
        objFriendTip = btn_Friend.transform.Find("imegFriendTip").gameObject;
        objMailTip = btn_Mail.transform.Find("imegMailTip").gameObject;
        // The sign, task and VIP card buttons are looked up as GameObjects only to reach their
        // markers. btn_box is read both as a Button above and as a GameObject below.
        objSign = getGameobject("btn_sin").transform.Find("imegSignTip").gameObject;
        objTask = getGameobject("btn_task").transform.Find("imegTaskTip").gameObject;
        objVipcard = getGameobject("btn_VipCard").transform.Find("imegVipTip").gameObject;
        objBoxTip = getGameobject("btn_box").transform.Find("imegBoxTip").gameObject;
        UIInterface ins_UIChatCompent = this.getComponent<UIInterface>("ins_UIChatCompent");
        // The chat component receives this window as its owner alongside the cached sub-interface.
        UIChat = new UIChatCompent(ins_UIChatCompent, this);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        btn_Activity = null;
        btn_bag = null;
        btn_Box = null;
        btn_match = null;
        btn_Mail = null;
        btn_startGame = null;
        btn_Store = null;
        btn_Friend = null;
        btn_Corps = null;
        btn_Gift = null;

        objFriendTip = null;
        objMailTip = null;
        objSign = null;
        objTask = null;
        objVipcard = null;
        objBoxTip = null;

        UIChat = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(btn_startGame, ClickStartGame);
        addButtonListener(btn_bag, onBtn_bagClick);
        addButtonListener(btn_Mail, onBtnOpenMailWin);
        addButtonListener(btn_Store, onBtnOpenStore);
        // These calls pass a child name instead of a cached Button.
        addButtonListener("btn_charcter", OnBtnCharacter);
        addButtonListener(btn_Friend, onBtnOpenFriend);
        addButtonListener(btn_match, onBtnStartMatch);
        addButtonListener("btn_singleMode", OnBtnSingleModel);
        addButtonListener("btn_rune", OnClickRune);
        addButtonListener("btn_VipCard", onBtnOpenVipCard);
        addButtonListener(btn_Gift, onBtnGift);
        addButtonListener(btn_Corps, onBtnCorps);
        addButtonListener(btn_Box, onBtnBox);
        addButtonListener(btn_Activity, onBtnActivity);

        addButtonListener("btn_sin", OnClickSign);
        addButtonListener("btn_task", OnClickTask);
        // The chat handlers are taken from UIChat, so it must already exist. Events 101062 and
        // 101063 both route to setSignPoint. Each set*Point takes an optional event, so it can
        // serve as a handler here and also be called directly from initPoint.
        SingletonTemplate<GED>.Singleton.ED.addListener(101042, UIChat.addListenGED);
        SingletonTemplate<GED>.Singleton.ED.addListener(101045, UIChat.updatePrivateChat);
        SingletonTemplate<GED>.Singleton.ED.addListener(101053, setFriendPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(101061, setMailPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(101062, setSignPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(101063, setSignPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(101065, setTaskPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(101069, setVipCardPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(400006, setBoxPoint);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        // Removal creates new delegates for the same target and method. .NET delegate equality
        // compares target and method, so each one matches the delegate added in addListeners.
        SingletonTemplate<GED>.Singleton.ED.removeListener(101042, UIChat.addListenGED);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101045, UIChat.updatePrivateChat);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101053, setFriendPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101061, setMailPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101062, setSignPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101063, setSignPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101065, setTaskPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101069, setVipCardPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(400006, setBoxPoint);
    }

    protected override void onShow()
    {
        base.onShow();
        // The steps run in order: the property window opens, chat is initialised for MainScene,
        // and then the markers are refreshed before any guide or pop-up opens.
        openPlayerPropertyWindow();
        UIChatCompentType init = UIChatCompentType.MainScene;
        UIChat.Init(init);
        initPoint();
        // Event 70000 is dispatched with a per-action code, here and after most of the button
        // actions below.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10801);
        // Guide and daily pop-ups are exclusive. A player still in the guide gets WindowGuide on
        // the Guide layer and no pop-ups. After the guide, TodayPopWindowManager opens its pop-ups
        // instead.
        if (SingletonTemplate<PlayerInfo>.Singleton.guideOver == false)
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowGuide", null, UILayout.Center, UILayer.Guide);
        }
        else
        {
            SingletonTemplate<TodayPopWindowManager>.Singleton.openPopWindow();
        }
    }

    /// <summary>
    /// Recomputes the markers from service state, so they reflect that state at show time rather
    /// than only the last event received. The box marker is not queried: it starts hidden, and only
    /// event 400006 can show it.
    /// </summary>
    private void initPoint()
    {
        setFriendPoint();
        setCharcterPoint();
        setRunePoint();
        setMailPoint();
        setSignPoint();
        setTaskPoint();
        setVipCardPoint();
        objBoxTip.SetActive(false);
    }

    /// <summary>
    /// Expects e.Data to be a boxed bool. A null event is ignored, and SetActive is called only
    /// when the visibility actually changes.
    /// </summary>
    private void setBoxPoint(BaseEvent e)
    {
        if (e == null)
            return;
        bool needShow = (bool)e.Data;
        if (objBoxTip.activeSelf != needShow)
            objBoxTip.SetActive(needShow);
    }

    private void setCharcterPoint(BaseEvent e = null)
    {
    }

    private void setRunePoint(BaseEvent e = null)
    {
    }

    /// <summary>
    /// Shown when the friend service holds at least one add request. For example, a Count of 0
    /// hides the marker and a Count of 2 shows it.
    /// </summary>
    private void setFriendPoint(BaseEvent e = null)
    {
        objFriendTip.SetActive(SingletonTemplate<FriendService>.Singleton.reqAddList.Count > 0);
    }

    private void setMailPoint(BaseEvent e = null)
    {
        objMailTip.SetActive(SingletonTemplate<MailService>.Singleton.getAllMailHasUnread());
    }

    /// <summary>
    /// Shown when today is not yet signed, or when today is signed but a box from today's sign-in
    /// can still be collected. It is hidden only when both conditions are false.
    /// </summary>
    private void setSignPoint(BaseEvent e = null)
    {
        objSign.SetActive(!SingletonTemplate<SigninSystem>.Singleton.todayIsSigned() || SingletonTemplate<SigninSystem>.Singleton.getTodaySigninIsHaveCanGetBox());
    }

    private void setTaskPoint(BaseEvent e = null)
    {
        // Shown if any one of the activity, daily or growth task groups reports an accomplished
        // task.
        objTask.SetActive(SingletonTemplate<TaskSystem>.Singleton.getActivityIsAccomplish() || SingletonTemplate<TaskSystem>.Singleton.getDailyIsAccomplish() || SingletonTemplate<TaskSystem>.Singleton.getGrowupIsAccomplish());
    }

    private void setVipCardPoint(BaseEvent e = null)
    {
        objVipcard.SetActive(SingletonTemplate<CardService>.Singleton.getPlayerIsCanGetVipCardAward());
    }

    #region 按钮事件

    /// <summary>
    /// The isWindowOpen guard stops a second click from opening another copy. The mail, sign-in and
    /// VIP card handlers use the same guard.
    /// </summary>
    private void onBtnGift()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowCDKey"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowCDKey");
        }
    }

    private void onBtnOpenVipCard()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowVipCard"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowVipCard");
        }
        // The event is sent on every click, even when the window was already open.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 30300);
    }

    private void onBtnActivity()
    {
        SingletonTemplate<WindowManager>.Singleton.open("WindowActivity", null, UILayout.Center, UILayer.Web);
    }

    /// <summary>
    /// Reloads UIScene in the UIScene state, passing the time-box window name under the "ui" key.
    /// The bag, friend, character, rune, task and single-mode buttons follow the same Hashtable
    /// pattern with their own window names.
    /// </summary>
    private void onBtnBox()
    {
        Hashtable data = new Hashtable();
        data.Add("ui", WinNames.WindowTimeBox);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
    }

    private void onBtnCorps()
    {
    }

    /// <summary>
    /// The match type depends on guide progress: Random after the guide, GuideMap before it. The
    /// event is sent in either case.
    /// </summary>
    private void ClickStartGame()
    {
        if (SingletonTemplate<PlayerInfo>.Singleton.guideOver)
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Random);
        }
        else
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.GuideMap);
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20301);
    }

    private void OnBtnSingleModel()
    {
        Hashtable data = new Hashtable();
        data.Add("ui", WinNames.WindowPVE);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20401);
    }

    private void onBtnStartMatch()
    {
        // Passes PVP as the window parameter. WindowModelSelect.onShow casts it back to its Type
        // to choose the real-player fight types.
        SingletonTemplate<WindowManager>.Singleton.open("WindowModelSelect", WindowModelSelect.Type.PVP);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20101);
    }

    private void onBtnOpenFriend()
    {
        Hashtable data = new Hashtable();
        data.Add("ui", "WindowFriendMain");
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
    }

    private void onBtnOpenMailWin()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowMailSystem"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowMailSystem");
        }
    }

    /// <summary>
    /// Requests the mall with argument 0 and defers opening to the callback. The open check
    /// therefore runs inside the callback and sees the window state at the moment the callback
    /// runs.
    /// </summary>
    private void onBtnOpenStore()
    {
        SingletonTemplate<MallStoreService>.Singleton.reqOpenMall(0, delegate
        {
            if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowMallStore"))
            {
                Hashtable data = new Hashtable();
                data.Add("ui", "WindowMallStore");
                // Alongside the window name, the "param" entry carries MallCellIsBuyOrSend.Buy.
                data.Add("param", MallCellIsBuyOrSend.Buy);

                SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);

                // Unlike the VIP card handler, this event is sent only when the store is actually
                // being opened.
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 30200);
            }
        });
    }

    private void onBtn_bagClick()
    {
        Hashtable data = new Hashtable();
        data.Add("ui", "WindowBackpack");
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
    }

    public void OnBtnCharacter()
    {
        Hashtable data = new Hashtable();
        data.Add("ui", "WindowHeroAttribute");
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
    }

    private void OnClickRune()
    { 
        Hashtable data = new Hashtable();
        data.Add("ui", "WindowRuneSys");
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
    }

    private void OnClickSign()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowSigninToday"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowSigninToday");
        }
    }

    private void OnClickTask()
    {
        Hashtable data = new Hashtable();
        data.Add("ui", "WindowTaskSystem");
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
    }

    #endregion
}
