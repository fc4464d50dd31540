/*
 * Login screen that hosts the login button group and the enter-game panel. onShow shows the
 * buttons and calls autoLogin, and GED event 101010 then swaps to the enter-game panel and chooses
 * the default server. A successful connection raises network event 101004, which sends the game
 * login with userId and token and starts the heartbeat. The ResPlayerInfo reply either opens
 * character creation or loads the main scene.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;

public class WindowLoginScreen : BaseUIWindow
{
    #region 界面类
    UILoginBtnGroup btnGroup;
    UIEnterGame enterGame;
    #endregion

    public WindowLoginScreen()
    {

    }

    override protected void cacheComponents()
    {
        base.cacheComponents();
        // Each panel wraps a UIInterface child found by name.
        UIInterface ins = getComponent<UIInterface>("ins_LoginBtnGroup");
        btnGroup = new UILoginBtnGroup(ins,this);

        UIInterface ins1 = getComponent<UIInterface>("ins_EnterGame");
        enterGame = new UIEnterGame(ins1, this);
    }

    override protected void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener(101010, setDefService);
        // Network 101004 and GED 101004 are separate channels; all of these listeners are removed
        // in clearComponents rather than in removeListeners.
        MessageUtils.addNetworkListener(101004, connectCallback);
        MessageUtils.addNetworkListener(101007, connectFailed);
        MessageUtils.addNetworkListener(101006, connectFailed);
        SingletonTemplate<GED>.Singleton.ED.addListener(101004, recordLastService);

    }

    protected override void clearComponents()
    {
        base.clearComponents();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101010, setDefService);
        MessageUtils.removeNetworkListener(101004, connectCallback);
        MessageUtils.removeNetworkListener(101007, connectFailed);
        MessageUtils.removeNetworkListener(101006, connectFailed);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101004, recordLastService);
    }

    protected override void onShow()
    {
        base.onShow();
        btnGroup.Init(null);
        // The enter-game panel stays hidden until a login succeeds and setDefService shows it.
        enterGame.SetActive(false);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10301);
        bindProperty(SingletonTemplate<LoginService>.Singleton.obs_resPlayerInfo, resPlayerInfo, false);
        SingletonTemplate<LoginManager>.Singleton.autoLogin();
    }

    /*
     * @dec;       将默认数据付给按钮
     */
    void setDefService(BaseEvent e = null)
    {
        //关闭登录按钮组界面
        enterGame.SetActive(true);
        btnGroup.SetActive(false);
        enterGame.Init(null);
        // getLoginShowService reads serviceList and lastServiceID, so both must be set before this
        // event fires.
        SingletonTemplate<ServiceListManager>.Singleton.getLoginShowService();
        //推出进入游戏按钮
        bindProperty(SingletonTemplate<ServiceListManager>.Singleton.LoginShowService, enterGame.setService, true);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10701);
    }

    void connectCallback(RMessage rMsg)
    {
        SingletonTemplate<LoginService>.Singleton.reqLogin(SingletonTemplate<PlayerInfo>.Singleton.userId, SingletonTemplate<PlayerInfo>.Singleton.token);
        Logger.err("服务器连接成功,正在登录");
        SingletonTemplate<HeartBeatManager>.Singleton.Init();
        Logger.err("启动心跳");
    }

    void connectFailed(RMessage rMsg)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("服务器连接失败");
    }
    /*
     * @dec;        当玩家登陆成功的时候  根据返回的重连Id  如果存在大于0,就直接重连进游戏
     * @attention;  如果重连Id大于0,则服务端没有给玩家的属性,只会给重连Id,客户端应该根据重连Id再传服务器来进行请求
    */
    void resPlayerInfo(ResPlayerInfo res)
    {
        // No role yet: the create window names it and handles the ResPlayerInfo that follows.
        if (res.create)
        {
            // unbindProperties drops this window's bindings, including the player-info binding
            // made in onShow.
            unbindProperties();
            SingletonTemplate<WindowManager>.Singleton.open("WindowCreateCharacter");
            return;
        }
        //赋值
        SingletonTemplate<PlayerInfo>.Singleton.Init(res);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101016, null);
        int reconnectid = res.reConnectState;
        // Only reconnectState 0 loads the Main scene; any other value leaves the screen as it is.
        switch (reconnectid)
        {
            case 0:
                SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
                break;
        }
    }

    /*
     * @dec     当游戏已经开始注册完成以后,登录服务器选择线路的时候,将这条线路进行缓存,如果下次不修改线路的时候,则点进入游戏直接使用缓存的这条线路
    */
    void recordLastService(BaseEvent e)
    {
        // Reads LoginShowService when GED 101004 fires, so a server must already be chosen. The
        // stored id is what getLoginShowService matches against next time.
        SingletonTemplate<ServiceListManager>.Singleton.setLastServiceID(SingletonTemplate<ServiceListManager>.Singleton.LoginShowService.getProperty().HashToString("id"));
    }
}
