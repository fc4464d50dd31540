/*
 * Fills the top header bar with three currency counters and their icons, a battery gauge, a ping
 * icon, and either a return button with a screen title or a settings button with the player head.
 * Event 101078 delivers a TitleUIData that picks the currencies and the layout. Event 101029
 * refreshes the counts, and event 101077 updates the ping icon. showTypes must hold at least three
 * entries before initData runs, since every counter indexes into it. The head component is created
 * in cacheComponents and released in removeListeners.
 */
using UnityEngine;
using UnityEngine.UI;

//顶部玩家数值信息面板
public class WindowPlayerMoneyData : BaseUIWindow
{
    private Image mImg_electricity; //电值
    private Image mImg_ping;        //ping值

    /// <summary>
    /// Only mBtn3 gets a listener, which opens the RMB store.
    /// </summary>
    private Button mBtn1;
    private Button mBtn2;
    private Button mBtn3;

    private Text txt_count1;
    private Text txt_count2;
    private Text txt_count3;

    private Image img_Ico1;
    private Image img_Ico2;
    private Image img_Ico3;

    /// <summary>
    /// Holds the currencies for slots 0 to 2 by index. Either SetMoneyInfo overload sets it, and
    /// initData reads it.
    /// </summary>
    MoneyType[] showTypes;
    UIFacePlayerInfo playerInfo;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImg_electricity = this.getComponent<Image>("img_electricity");
        mImg_ping = this.getComponent<Image>("img_ping");
        mBtn1 = this.getComponent<Button>("btn_add1");
        mBtn2 = this.getComponent<Button>("btn_add2");
        mBtn3 = this.getComponent<Button>("btn_add3");

        txt_count1 = this.getComponent<Text>("txt_count1");
        txt_count2 = this.getComponent<Text>("txt_count2");
        txt_count3 = this.getComponent<Text>("txt_count3");

        img_Ico1 = this.getComponent<Image>("img_Ico1");
        img_Ico2 = this.getComponent<Image>("img_Ico2");
        img_Ico3 = this.getComponent<Image>("img_Ico3");

        // Built with a null init argument. SetMoneyInfo later shows it only outside the UIScene
        // state.
        playerInfo = new UIFacePlayerInfo(this.getComponent<UIInterface>("insheadPic"));
        playerInfo.Init(null);
        
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mImg_electricity = null;
        mImg_ping = null;
        mBtn1 = null;
        mBtn2 = null;
        mBtn3 = null;
        txt_count1 = null;
        txt_count2 = null;
        txt_count3 = null;

        img_Ico1 = null;
        img_Ico2 = null;
        img_Ico3 = null; 
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtn3, onBtn_add3);
        addButtonListener("btn_return", OnClickReturn);
        addButtonListener("btn_setting", OnClickSetting);
        SingletonTemplate<GED>.Singleton.ED.addListener(101029, initData);
        SingletonTemplate<GED>.Singleton.ED.addListener(101078, SetMoneyInfo);
        SingletonTemplate<GED>.Singleton.ED.addListener(101077, setWifiValue);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101029, initData);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101078, SetMoneyInfo);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101077, setWifiValue);
        // The head component is unhooked and dropped here rather than in clearComponents, so it
        // only exists again after cacheComponents rebuilds it.
        playerInfo.removeListener();
        playerInfo = null;
    }

    private void onBtn_add1()
    {
    }

    private void onBtn_add2()
    {
    }

    private void onBtn_add3()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowRmbStore"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowRmbStore");
        }
    }

    protected override void onShow()
    {
        base.onShow();
    }

    private void SetMoneyInfo(BaseEvent e)
    {
        TitleUIData data = e.Data as TitleUIData;

        // showTypes is set before initData and the icon calls, because both read slots 0 to 2.
        showTypes = data.moneyTypes;
        initData();
        // Each update calls this again, and every call schedules its own repeat.
        getElectricityValue();
        setImage(img_Ico1, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[0]));
        setImage(img_Ico2, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[1]));
        setImage(img_Ico3, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[2]));

        // In UIScene the header shows the return button and the screen title and hides the head.
        // In any other state it shows the settings button and the head. For example, curGameState
        // Main shows btn_setting and hides btn_return.
        bool isInUIScene = data.curGameState == GameManager.GameState.UIScene;
        setGameobjectActive("btn_return", isInUIScene);
        setGameobjectActive("btn_setting", !isInUIScene);
        setGameobjectActive("obj_uiName", isInUIScene);
        playerInfo.SetActive(!isInUIScene);
        if (data.curGameState == GameManager.GameState.UIScene)
            setText("txt_uiName", data.uiName);
    }

    /// <summary>
    /// A null argument falls back to gold, diamond and rmb. Unlike the event overload, this one
    /// also resizes the icons to their sprites' native size and leaves the button layout alone.
    /// </summary>
    private void SetMoneyInfo(object obj)
    {
        if (obj != null)
            showTypes = obj as MoneyType[];
        else
        {
            showTypes = new MoneyType[]{
        MoneyType.gold,
        MoneyType.diamond,
        MoneyType.rmb
        };
        }

        initData();
        getElectricityValue();
        setImage(img_Ico1, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[0]));
        setImage(img_Ico2, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[1]));
        setImage(img_Ico3, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[2]));
        img_Ico1.SetNativeSize();
        img_Ico2.SetNativeSize();
        img_Ico3.SetNativeSize();
    }

    private void OnClickReturn()
    {
        // Goes back to the UI recorded by GameLoadingState. A Main state reloads without extra
        // parameters. Any other state reloads UIScene with the stored state and parameter.
        var param = GameLoadingState.GetLastUI();
        if (param.gameState == GameManager.GameState.Main)
            SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
        else
            SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", param.gameState, param.param);
    }

    private void OnClickSetting()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowSystemSetting"))
        {
            // Opens settings with SystemSetWindow.MainScene as its parameter, and only if the
            // window is not already open.
            SingletonTemplate<WindowManager>.Singleton.open("WindowSystemSetting", SystemSetWindow.MainScene);
        }
    }

    /// <summary>
    /// Takes an optional event, so it serves both as the 101029 handler and as a direct call from
    /// SetMoneyInfo.
    /// </summary>
    private void initData(BaseEvent e = null)
    {
        txt_count1.text = SingletonTemplate<PlayerInfo>.Singleton.getMoneyCountByType(showTypes[0]).ToString();
        txt_count2.text = SingletonTemplate<PlayerInfo>.Singleton.getMoneyCountByType(showTypes[1]).ToString();
        txt_count3.text = SingletonTemplate<PlayerInfo>.Singleton.getMoneyCountByType(showTypes[2]).ToString();
    }

    private void getElectricityValue()
    {
        // Schedules its own next run before reading the battery, so a single call keeps the gauge
        // updating every 60 delayCall units. A battery reading of 75 gives a fillAmount of 0.75.
        delayCall(60, getElectricityValue);
        mImg_electricity.fillAmount = BatteryManager.Get.GetBattery() / 100.0f;
    }

    /// <summary>
    /// 更改wifi显示值
    /// </summary>
    /// <param name="e">显示的值</param>
    private void setWifiValue(BaseEvent e)
    {
        if (e == null)
        {
            return;
        }
        // Data must be a boxed int, which is passed straight to getWifiImgName.
        int value = (int)e.Data;
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImg_ping, getWifiImgName(value));
    }

    /// <summary>
    /// 根据wifi信号值取得显示状态画面名称
    /// </summary>
    private string getWifiImgName(int value)
    {
        // The bands are: up to 80, 81 to 150, 151 to 300, 301 to 400, and above 400, each mapped
        // to a sprite name. Values over 500 fall through to the same name as 401 to 500. For
        // example, 200 gives "dt-wf02", and 0 or a negative value gives "dt-wf04".
        if (value <= 80)
        {
            return "dt-wf04";
        }
        else if (80 < value && value <= 150)
        {
            return "dt-wf03";
        }
        else if (150 < value && value <= 300)
        {
            return "dt-wf02";
        }
        else if (300 < value && value <= 400)
        {
            return "dt-wf01";
        }
        else if (400 < value && value <= 500)
        {
            return "dt-wfd01";
        }
        return "dt-wfd01";
    }
}

/// <summary>
/// Payload of event 101078, which SetMoneyInfo(BaseEvent) reads.
/// </summary>
public class TitleUIData
{
    /// <summary>
    /// 货币类型，为null则显示默认的数据
    /// </summary>
    public MoneyType[] moneyTypes;

    /// <summary>
    /// 需要在UIScene场景显示ui时，传入该对象
    /// </summary>
    public string uiName;

    /// <summary>
    /// Compared with UIScene to pick the header layout. uiName is shown only when the two match.
    /// </summary>
    public GameManager.GameState curGameState;
}

/// <summary>
/// Carries a UI name, an untyped parameter and a game state together. Its gameState and param
/// fields match the names OnClickReturn reads from GameLoadingState.GetLastUI.
/// </summary>
public class TitleReturnParam
{
    public string uiName;
    public object param;
    public GameManager.GameState gameState;
}
