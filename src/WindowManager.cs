/*
 * Keeps one instance of each window type under a string name and opens, reopens and closes them on
 * fixed layer panels of a global UI canvas. initAllWindows must run first: it instantiates the UI
 * root and looks up the canvas, scaler, camera and layer panels, and then registers every window.
 * Opening routes a window to the panel for its UILayer. openRoot also remembers one root window
 * each for HUD, Popup and Notice, and closes the old one when a new one opens. Static helpers use
 * the canvas scaler's match setting to turn screen or world positions into canvas units centred on
 * the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Reached through SingletonTemplate, so one manager owns the window registry and layer panels. The
/// static scale fields are shared with the static coordinate helpers, which run with no instance.
/// </summary>
public class WindowManager : SingletonTemplate<WindowManager>
{
    /// <summary>
    /// -1 means the factor has not been computed yet. ScaleFactor computes it once and caches it; a
    /// later change of screen size or reference resolution is not picked up.
    /// </summary>
    private static float mScaleFactor = -1;
    /// <summary>
    /// These start at 960x640 and are overwritten with the scaler's reference resolution only when
    /// ScaleFactor first computes. Until then, calculateScaleFactor uses these defaults.
    /// </summary>
    public static float ReferenceScreenWidth = 960;
    public static float ReferenceScreenHeight = 640;
    /// <summary>
    /// Reference size divided by screen size, so these convert screen pixels into canvas units.
    /// They are recomputed by calculateScaleFactor before each conversion that uses them.
    /// </summary>
    public static float mScaleFactorW = -1;
    public static float mScaleFactorH = -1;

    public static float ScaleFactor
    {
        get
        {
            // Cached after the first call, so later calls do no work and never see new values.
            if (mScaleFactor != -1)
            {
                return mScaleFactor;
            }

            ReferenceScreenWidth = mCanvasScaler.referenceResolution.x;
            ReferenceScreenHeight = mCanvasScaler.referenceResolution.y;

            // Example: reference 960x640 on a 1920x1080 screen gives 2.0 for width and 1.6875 for
            // height. The larger one, 2.0, is kept.
            float scaleFactorWidth = Screen.width / ReferenceScreenWidth;
            float scaleFactorHeight = Screen.height / ReferenceScreenHeight;

            mScaleFactor = Mathf.Max(scaleFactorWidth, scaleFactorHeight);
            
            return mScaleFactor;
        }
    }

    /// <summary>
    /// Only read by LastWindowName, which returns an empty string while this is null.
    /// </summary>
    private BaseWindow lastWindow = null;
    /// <summary>
    /// Root windows opened through openRoot, at most one per layer. The next openRoot on the same
    /// layer closes the window held here first.
    /// </summary>
    private BaseWindow lastRootHUDWind = null;
    private BaseWindow lastRootPopupWind = null;
    private BaseWindow lastRootNoticeWind = null;

    public Canvas mGloabCanvas = null;

    /// <summary>
    /// Static so the static coordinate helpers can read matchWidthOrHeight. It is null until
    /// initAllWindows runs, so ScaleFactor and screenToUIPoint need initialization first.
    /// </summary>
    private static CanvasScaler mCanvasScaler = null;

    private Transform mPanelHUD = null;
    private Transform mPanelTitle = null;
    private Transform mPanelWeb = null;
    private Transform mPanelPopup = null;
    private Transform mPanelNotice = null;
    private Transform mPanelLoading = null;
    private Transform mPanelEffect = null;
    private Transform mPanelGuide = null;
    /// <summary>
    /// Hold can be fetched through getPanel but is not handled by open, hasWindowOnLayer or
    /// addToLayer.
    /// </summary>
    private Transform mPanelHold = null;
    /// <summary>
    /// BG and the HUD mask are hidden at startup and reached only through GetHUDBG and GetHUDMask.
    /// </summary>
    private Transform mPanelBG = null;
    private Transform mPanelHUDMask = null;

    public Camera UICamera = null;
    private EventSystem mEvtSystem = null;

    private GameObject mJoyStickCanvas;

    public string LastWindowName
    {
        get
        {
            if (lastWindow == null)
            {
                return string.Empty;
            }

            return lastWindow.Name;
        }
    }

    public static bool IsNoticeShown = false;

    /// <summary>
    /// Maps a window name to its display name. It holds entries only for windows registered with
    /// the two-argument overload.
    /// </summary>
    private Dictionary<string, Transform> mBackBtns = new Dictionary<string, Transform>();

    private GameObject mScreenHit = null;

    private List<string> winStack = new List<string>();

    private GameObject globalUI = null;
    private Image mEvtMask = null;

    /// <summary>
    /// Hands out the live registry itself, so callers can read or change the same map the manager
    /// uses.
    /// </summary>
    public Map<string, BaseWindow> getWindowMap()
    {
        return mWindowMap;
    }

    /// <summary>
    /// Returns null for a name that was never registered.
    /// </summary>
    public BaseWindow getWindow(string windowName)
    {
        if (!mWindowMap.ContainsKey(windowName))
        {
            return null;
        }

        return mWindowMap[windowName];
    }

    /// <summary>
    /// Effect, HUD, Popup, Notice, Loading, Guide, Hold, FixedTitle and Web map to their panels;
    /// any other layer gives null. A panel can also be null if initAllWindows has not run or the
    /// prefab lacked it.
    /// </summary>
    public Transform getPanel(UILayer layer)
    {
        switch (layer)
        {
            case UILayer.Effect:
                return mPanelEffect;
            case UILayer.HUD:
                return mPanelHUD;
            case UILayer.Popup:
                return mPanelPopup;
            case UILayer.Notice:
                return mPanelNotice;
            case UILayer.Loading:
                return mPanelLoading;
            case UILayer.Guide:
                return mPanelGuide;
            case UILayer.Hold:
                return mPanelHold;
            case UILayer.FixedTitle:
                return mPanelTitle;
            case UILayer.Web:
                return mPanelWeb;
        }

        return null;
    }

    /// <summary>
    /// One window object per registered name, created once at registration and reused on every open
    /// and close.
    /// </summary>
    private Map<string, BaseWindow> mWindowMap = new Map<string, BaseWindow>();

    private Dictionary<string, string> mWinNameToChineseMap = new Dictionary<string, string>();

    /// <summary>
    /// 注册窗口
    /// 再原有的基础上添加功能
    /// 避免手动写代码  明确规定 windowName与具体类型一一对应
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    public void registerWindow<T>(string name) where T : BaseWindow, new()
    {
        // new() needs a parameterless constructor; the window is built now, not when first opened.
        // Name is set to the registration key, and closeAllBut, closeAllButMain and LastWindowName
        // compare against it.
        T temp = new T();
        temp.Name = name;
        mWindowMap.add(name, temp);
    }

    public void registerWindow<T>(string winName, string chineseName) where T : BaseWindow, new()
    {
        registerWindow<T>(winName);

        // The dictionary indexer overwrites, so registering the same name again replaces the
        // earlier display name.
        mWinNameToChineseMap[winName] = chineseName;
    }

    /// <summary>
    /// UILayer默认为Popup
    /// </summary>
    /// <param name="name"></param>
    /// <param name="layout"></param>
    /// <param name="layer"></param>
    public void openRoot(string name, object winParam = null, UILayout layout = UILayout.Center, UILayer layer = UILayer.Popup)
    {
        // The previous root on the target layer is closed and forgotten before the name is looked
        // up. An unknown name still closes the old root and leaves the layer with none tracked.
        if (layer == UILayer.HUD)
        {
            if (lastRootHUDWind != null)
                close(lastRootHUDWind.Name);
            lastRootHUDWind = null;
        }
        else if (layer == UILayer.Popup)
        {
            if (lastRootPopupWind != null)
                close(lastRootPopupWind.Name);
            lastRootPopupWind = null;
        }
        else if (layer == UILayer.Notice)
        {
            if (lastRootNoticeWind != null)
                close(lastRootNoticeWind.Name);
            lastRootNoticeWind = null;
        }

        // A null result is treated as "not registered": it logs and returns with no window opened.
        BaseWindow window = mWindowMap[name];
        if (window == null)
        {
            Logger.err("unregister window, windowName" + name);
            return;
        }

        if (layer == UILayer.HUD)
        {
            // The IsOpen check keeps an open window from being opened twice. It is still recorded
            // as the layer's root, so the next openRoot on this layer will close it.
            if (!window.IsOpen) window.onOpen(mPanelHUD, winParam, layout);
            lastRootHUDWind = window;
        }
        else if (layer == UILayer.Popup)
        {
            if (!window.IsOpen) window.onOpen(mPanelPopup, winParam, layout);
            lastRootPopupWind = window;
        }
        else if (layer == UILayer.Notice)
        {
            if (!window.IsOpen) window.onOpen(mPanelNotice, winParam, layout);
            lastRootNoticeWind = window;
        }
        else if (layer == UILayer.Loading)
        {
            // Loading and Guide windows are opened with no IsOpen check and are not tracked as
            // roots. Other layers fall through with nothing opened.
            window.onOpen(mPanelLoading, winParam, layout);
        }
        else if (layer == UILayer.Guide)
        {
            window.onOpen(mPanelGuide, winParam, layout);
        }
    }

    /// <summary>
    /// Opens the window on its layer's panel only if it is not already open, so calling twice does
    /// nothing the second time. Layers without a branch here (Effect, Hold) are ignored without a
    /// log. Unlike openRoot, it closes no other window and passes the layer on to onOpen.
    /// </summary>
    public void open(string name, object winParam = null, UILayout layout = UILayout.Center, UILayer layer = UILayer.Popup)
    {
        BaseWindow window = mWindowMap[name];
        if (window != null)
        {
            if (!window.IsOpen)
            {
                if (layer == UILayer.HUD)
                {
                    window.onOpen(mPanelHUD, winParam, layout, layer);
                }
                else if (layer == UILayer.FixedTitle)
                {
                    window.onOpen(mPanelTitle, winParam, layout, layer);
                }
                else if (layer == UILayer.Web)
                {
                    window.onOpen(mPanelWeb, winParam, layout, layer);
                }
                else if (layer == UILayer.Popup)
                {
                    window.onOpen(mPanelPopup, winParam, layout, layer);
                }
                else if (layer == UILayer.Notice)
                {
                    window.onOpen(mPanelNotice, winParam, layout, layer);
                }
                else if (layer == UILayer.Loading)
                {
                    window.onOpen(mPanelLoading, winParam, layout, layer);
                }
                else if (layer == UILayer.Guide)
                {
                    window.onOpen(mPanelGuide, winParam, layout, layer);
                }
            }
        }
        else
        {
            Logger.err("未注册的窗口 :" + name);
        }
    }


    /// <summary>
    /// Skips the IsOpen check and calls the window's repeatOpen for most layers, leaving the
    /// handling of an already open window to BaseWindow. The Web branch goes through onOpen
    /// instead.
    /// </summary>
    public void repeatOpen(string name, object winParam = null, UILayout layout = UILayout.Center, UILayer layer = UILayer.Popup)
    {
        BaseWindow window = mWindowMap[name];
        if (window != null)
        {
            if (layer == UILayer.HUD)
            {
                window.repeatOpen(mPanelHUD, winParam, layout, layer);
            }
            else if (layer == UILayer.FixedTitle)
            {
                window.repeatOpen(mPanelTitle, winParam, layout, layer);
            }
            else if (layer == UILayer.Web)
            {
                window.onOpen(mPanelWeb, winParam, layout, layer);
            }
            else if (layer == UILayer.Popup)
            {
                window.repeatOpen(mPanelPopup, winParam, layout, layer);
            }
            else if (layer == UILayer.Notice)
            {
                window.repeatOpen(mPanelNotice, winParam, layout, layer);
            }
            else if (layer == UILayer.Loading)
            {
                window.repeatOpen(mPanelLoading, winParam, layout, layer);
            }
            else if (layer == UILayer.Guide)
            {
                window.repeatOpen(mPanelGuide, winParam, layout, layer);
            }
        }
        else
        {
            Logger.err("未注册的窗口 :" + name);
        }
    }


    public void openFullScene(string name, object winParam = null)
    {
        // The window is not opened here. The name and parameter go under the keys "ui" and "param"
        // to GameManager, which loads "UIScene" in the UIScene state with them.
        Hashtable param = new Hashtable();
        param.Add("ui", name);
        param.Add("param", winParam);
        GameManager.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }

    /// <summary>
    /// Counts every child of the panel, not only registered windows, so objects added through
    /// addToLayer also make this true. A null panel or an unlisted layer gives false.
    /// </summary>
    public bool hasWindowOnLayer(UILayer layer = UILayer.Popup)
    {
        switch (layer)
        {
            case UILayer.Effect:
                if (mPanelEffect == null)
                {
                    return false;
                }

                return mPanelEffect.transform.childCount > 0;
            case UILayer.FixedTitle:
                if (mPanelTitle == null)
                {
                    return false;
                }

                return mPanelTitle.transform.childCount > 0;
            case UILayer.Web:
                if (mPanelWeb == null)
                {
                    return false;
                }

                return mPanelWeb.transform.childCount > 0;
            case UILayer.HUD:
                if (mPanelHUD == null)
                {
                    return false;
                }

                return mPanelHUD.transform.childCount > 0;
            case UILayer.Popup:
                if (mPanelPopup == null)
                {
                    return false;
                }

                return mPanelPopup.transform.childCount > 0;
            case UILayer.Notice:
                if (mPanelNotice == null)
                {
                    return false;
                }

                return mPanelNotice.transform.childCount > 0;
            case UILayer.Loading:
                if (mPanelLoading == null)
                {
                    return false;
                }

                return mPanelLoading.transform.childCount > 0;
            case UILayer.Guide:
                if (mPanelGuide == null)
                {
                    return false;
                }

                return mPanelGuide.transform.childCount > 0;
        }

        return false;
    }

    /// <summary>
    /// 判断窗口是否存在
    /// </summary>
    /// <param name="windowName"></param>
    /// <returns></returns>
    public bool isWindowOpen(string windowName)
    {

        // The answer comes from the window's own IsOpen flag, not from the scene hierarchy. A name
        // mapped to a null entry is logged and treated as closed.
        if (mWindowMap.ContainsKey(windowName))
        {
            BaseWindow wind = mWindowMap[windowName];
            if (wind != null)
            {
                return wind.IsOpen;
            }
            Logger.err("WindowMap中存在空的Window：" + windowName);
            return false;
        }
        return false;
    }

    /// <summary>
    /// Matches by GameObject name among the panel's direct children, so it works for objects that
    /// are not registered windows too.
    /// </summary>
    private bool isWindowOnLayer(string winName, UILayer layer)
    {
        switch (layer)
        {
            case UILayer.Effect:
                if (mPanelEffect == null)
                {
                    return false;
                }
                return isWindowOnTransform(winName, mPanelEffect);
            case UILayer.FixedTitle:
                if (mPanelTitle == null)
                {
                    return false;
                }
                return isWindowOnTransform(winName, mPanelTitle);
            case UILayer.HUD:
                if (mPanelHUD == null)
                {
                    return false;
                }
                return isWindowOnTransform(winName, mPanelHUD);
            case UILayer.Popup:
                if (mPanelPopup == null)
                {
                    return false;
                }
                return isWindowOnTransform(winName, mPanelPopup);
            case UILayer.Notice:
                if (mPanelNotice == null)
                {
                    return false;
                }
                return isWindowOnTransform(winName, mPanelNotice);
            case UILayer.Loading:
                if (mPanelLoading == null)
                {
                    return false;
                }
                return isWindowOnTransform(winName, mPanelLoading);
            case UILayer.Guide:
                if (mPanelGuide == null)
                {
                    return false;
                }
                return isWindowOnTransform(winName, mPanelGuide);
        }
        return false;
    }

    /// <summary>
    /// 用于外部添加子物体到层
    /// </summary>
    /// <param name="obj"></param>
    public void addToLayer(GameObject obj, UILayer layer = UILayer.HUD)
    {
        // SetParent with false keeps the object's local position, scale and rotation instead of
        // preserving its world placement. The sibling index childCount-1 moves it last, so it
        // renders above earlier children. Layers without a case leave the object unparented, and a
        // null panel throws on childCount.
        switch (layer)
        {
            case UILayer.HUD:
                obj.transform.SetParent(mPanelHUD, false);
                obj.transform.SetSiblingIndex(mPanelHUD.childCount - 1);
                break;
            case UILayer.FixedTitle:
                obj.transform.SetParent(mPanelTitle, false);
                obj.transform.SetSiblingIndex(mPanelTitle.childCount - 1);
                break;
            case UILayer.Web:
                obj.transform.SetParent(mPanelWeb, false);
                obj.transform.SetSiblingIndex(mPanelWeb.childCount - 1);
                break;
            case UILayer.Effect:
                obj.transform.SetParent(mPanelEffect, false);
                obj.transform.SetSiblingIndex(mPanelEffect.childCount - 1);
                break;
            case UILayer.Loading:
                obj.transform.SetParent(mPanelLoading, false);
                obj.transform.SetSiblingIndex(mPanelLoading.childCount - 1);
                break;
            case UILayer.Notice:
                obj.transform.SetParent(mPanelNotice, false);
                obj.transform.SetSiblingIndex(mPanelNotice.childCount - 1);
                break;
            case UILayer.Popup:
                obj.transform.SetParent(mPanelPopup, false);
                obj.transform.SetSiblingIndex(mPanelPopup.childCount - 1);
                break;
            case UILayer.Guide:
                obj.transform.SetParent(mPanelGuide, false);
                obj.transform.SetSiblingIndex(mPanelGuide.childCount - 1);
                break;
        }
    }

    private bool isWindowOnTransform(string winName, Transform ts)
    {
        if (winName == null || ts == null)
        {
            return false;
        }
        // Only direct children are checked, and the name must equal winName exactly, case
        // included.
        for (int i = 0, count = ts.childCount; i < count; i++)
        {
            Transform child = ts.GetChild(i);
            if (child.gameObject.name.Equals(winName))
            {
                return true;
            }
        }
        return false;
    }

    public bool isShouldExit()
    {
        // closeLastWindow returns false, so this returns false.
        bool ret = closeLastWindow();
        return ret;
    }

    public bool closeLastWindow()
    {
        return false;
    }

    public void close(string name)
    {
        // Closing a window that is already closed does nothing; only a null lookup is logged.
        BaseWindow window = mWindowMap[name];
        if (window != null)
        {
            if (window.IsOpen)
            {
                window.onClose();
            }
        }
        else
        {
            Logger.err("UnRegister window : " + name);
        }
    }

    public void closeAll()
    {
        BaseWindow window = null;
        // Every registered window that reports IsOpen gets onClose, whatever layer it sits on.
        foreach (KeyValuePair<string, BaseWindow> kv in mWindowMap.Container)
        {
            window = kv.Value;
            if (window != null)
            {
                if (window.IsOpen)
                {
                    window.onClose();
                }
            }
        }
    }

    public void closeAllBut(params string[] windows)
    {
        BaseWindow window = null;
        foreach (KeyValuePair<string, BaseWindow> kv in mWindowMap.Container)
        {
            window = kv.Value;
            // The window registered as "WindowMainScrene" is always kept, in addition to the names
            // passed in. With no arguments this behaves like closeAllButMain.
            if (window.Name == "WindowMainScrene")
            {
                continue;
            }
            if (window != null)
            {
                if (window.IsOpen)
                {
                    bool isClose = true;
                    // Linear search over the kept names. Matching is by the registered Name, so
                    // names must be given exactly as registered.
                    foreach (string item in windows)
                    {
                        if (window.Name == item)
                        {
                            isClose = false;
                            break;
                        }
                    }
                    if (isClose)
                    {
                        window.onClose();
                    }
                }
            }
        }
    }

    public void closeAllButMain()
    {
        BaseWindow window = null;
        foreach (KeyValuePair<string, BaseWindow> kv in mWindowMap.Container)
        {
            window = kv.Value;
            if (window.Name == "WindowMainScrene")
            {
                continue;
            }
            if (window != null)
            {
                if (window.IsOpen)
                {
                    window.onClose();
                }
            }
        }
    }

    /// <summary>
    /// Walks from the transform up to the root and stops at the first inactive GameObject. Example:
    /// an active panel under an inactive canvas gives false on the second step.
    /// </summary>
    private bool isActiveOfTransform(Transform ts)
    {
        bool ret = true;

        if (ts == null)
        {
            return false;
        }
        do
        {
            ret = ts.gameObject.activeSelf;
            ts = ts.parent;
        } while (ret && ts != null);
        return ret;
    }

    public void toggleAllUI(bool value)
    {
        // Toggles the whole UI root, panels and camera included, instead of single windows.
        if (globalUI != null)
        {
            globalUI.SetActive(value);
        }
    }

    public void initAllWindows()
    {
        // A set canvas means setup already ran, so repeat calls return at once and do not register
        // windows twice.
        if (mGloabCanvas != null) return;

        globalUI = SingletonTemplate<Res>.Singleton.InstanceWindow("globalui");
        globalUI.name = "_Global_UI_Root";
        // The root survives scene loads, so panels and open windows persist through
        // loadSceneWithLoadingParam.
        GameObject.DontDestroyOnLoad(globalUI);
        globalUI.SetActive(true);

        // Find returns null for a missing child, so the GetComponent calls here and the SetActive
        // calls below throw if the prefab lacks EventSystem, GlobalCanvas, Camera, PanelBG,
        // PanelBGMask or the effect child. Missing layer panels are just stored as null.
        mEvtSystem = globalUI.transform.Find("EventSystem").GetComponent<EventSystem>();
        mGloabCanvas = globalUI.transform.FindChild("GlobalCanvas").GetComponent<Canvas>();
        mCanvasScaler = globalUI.transform.FindChild("GlobalCanvas").GetComponent<CanvasScaler>();
        UICamera = globalUI.transform.FindChild("Camera").GetComponent<Camera>();

        mPanelHUD = mGloabCanvas.transform.FindChild("PanelHUD");
        mPanelPopup = mGloabCanvas.transform.FindChild("PanelPopup");
        mPanelNotice = mGloabCanvas.transform.FindChild("PanelNotice");
        mPanelLoading = mGloabCanvas.transform.FindChild("PanelLoading");
        mPanelEffect = mGloabCanvas.transform.FindChild("PanelEffect");
        mPanelGuide = mGloabCanvas.transform.FindChild("PanelGuide");
        mPanelHold = mGloabCanvas.transform.FindChild("PanelHold");
        mPanelBG = mGloabCanvas.transform.FindChild("PanelBG");
        mPanelBG.gameObject.SetActive(false);

        mPanelHUDMask = mGloabCanvas.transform.FindChild("PanelBGMask");
        mPanelHUDMask.gameObject.SetActive(false);

        mPanelTitle = mGloabCanvas.transform.FindChild("PanelTitle");
        mPanelWeb = mGloabCanvas.transform.FindChild("PanelWeb");

        mScreenHit = mPanelEffect.transform.FindChild("UI_YinJi").gameObject;

        // This runs before ScaleFactor has copied the scaler's reference resolution, so the values
        // here come from the static defaults.
        calculateScaleFactor();

        // Registration comes last; by then the panels exist for windows opened from any later
        // call.
        this.registerWindow();
    }

    // true自动调整，false 适配宽度
    public void SetCanvasScaler(bool isAuto = true)
    {
        if (isAuto)
        {
            // Aspect ratio decides the match value. 1920x1080 gives 1.78, so height is matched
            // (1). 1024x768 gives 1.33, so width is matched (0). Ratios from 1.4 to 1.5 inclusive
            // blend both at 0.5.
            float scale = Screen.width * 1.0f / Screen.height;
            if (scale > 1.5)    // 以高度为准
            {
                mCanvasScaler.matchWidthOrHeight = 1;
            }
            else if (scale < 1.4)   // 以宽度为准
            {
                mCanvasScaler.matchWidthOrHeight = 0;
            }
            else   // 按平均值
            {
                mCanvasScaler.matchWidthOrHeight = 0.5f;
            }
        }
        else
        {
            mCanvasScaler.matchWidthOrHeight = 0;   //以宽度为基准
        }
    }

    /// <summary>
    /// Each call creates the window object at once. Most names come from WinNames constants, and a
    /// few are string literals that callers must spell the same way. Only the two-argument calls
    /// record a display name for GetWindowChineseName.
    /// </summary>
    private void registerWindow()
    {
        this.registerWindow<WindowMainScreen>(WinNames.WindowMainScrene);
        this.registerWindow<WindowLoginScreen>(WinNames.WindowLogin);
        this.registerWindow<WindowRegisterGame>(WinNames.WindowRegisterGame);
        this.registerWindow<WindowIDLoginGame>(WinNames.WindowIDLoginGame);
        this.registerWindow<WindowChangePassword>(WinNames.WindowChangePassword);
        this.registerWindow<WindowRmbStore>(WinNames.WindowRmbStore);
        this.registerWindow<WindowServerList>(WinNames.WindowServerList);
        this.registerWindow<WindowAllServiceList>(WinNames.WindowAllServiceList);
        this.registerWindow<WindowMyServiceList>(WinNames.WindowMyServiceList);
        this.registerWindow<WindowBattling>(WinNames.WindowBattling);
        this.registerWindow<WindowCreateCharacter>(WinNames.WindowCreateCharacter);
        this.registerWindow<WindowReadyScreen>(WinNames.WindowReadyScreen);
        this.registerWindow<WindowLoading>(WinNames.WindowLoading);
        this.registerWindow<WindowPlayerMoneyData>("WindowPlayerMoneyData");

        this.registerWindow<WindowBackpack>(WinNames.WindowBackpack, "背 包");
        this.registerWindow<WindowChildItemExplain>(WinNames.WindowChildItemExplain);
        this.registerWindow<WindowItemSell>(WinNames.WindowItemSell);
        this.registerWindow<WindowExchangeStore>(WinNames.WindowExchangeStore);

        this.registerWindow<WindowMainChat>(WinNames.WindowMainChat);
        this.registerWindow<WindowChatMessageNew>(WinNames.WindowChatMessageNew);

        this.registerWindow<WindowChatBiaoqing>(WinNames.WindowChatBiaoqing);
        this.registerWindow<WindowChatHeadPop>(WinNames.WindowChatHeadPop);

        this.registerWindow<WindowBuyHeroOnMall>(WinNames.WindowBuyHeroOnMall);
        this.registerWindow<WindowBuyItemOnMall>(WinNames.WindowBuyItemOnMall);
        this.registerWindow<WindowMallStore>(WinNames.WindowMallStore, "小卖部");

        this.registerWindow<WindowFriendMain>(WinNames.WindowFriendMain, "好 友");
        this.registerWindow<WindowFightInvite>(WinNames.WindowFightInvite);
        this.registerWindow<WindowFriendReqAddList>(WinNames.WindowFriendReqAddList);
        this.registerWindow<WindowFriendInvite>(WinNames.WindowFriendInvite);

        this.registerWindow<WindowPersonalInfo>(WinNames.WindowPersonalInfo, "个人信息");
        this.registerWindow<WindowPlayerInfo>(WinNames.WindowPlayerInfo, "个人信息");
        this.registerWindow<WindowRecordingVoice>(WinNames.WindowRecordingVoice);
        this.registerWindow<WindowPlayerSpace>(WinNames.WindowPlayerSpace, "个性空间");
        this.registerWindow<WindowFightRecorded>(WinNames.WindowFightRecorded, "对战记录");


        this.registerWindow<WindowOftenHero>(WinNames.WindowOftenHero, "常用英雄");
        this.registerWindow<WindowChangeHead>(WinNames.WindowChangeHead);
        this.registerWindow<WindowSystemSetting>(WinNames.WindowSystemSetting);
        this.registerWindow<WindowCDKey>(WinNames.WindowCDKey);


        this.registerWindow<WindowTipNotifier>(WinNames.WindowTipNotifier);
        this.registerWindow<WindowPopup>("WindowPopup");
        this.registerWindow<WindowRollNotifier>(WinNames.WindowRollNotifier);
        this.registerWindow<WindowUpTips>(WinNames.WindowUpTips);
        this.registerWindow<WindowSkillItemExplain>(WinNames.WindowSkillItemExplain);
        this.registerWindow<WindowHelpExplain>(WinNames.WindowHelpExplain);

        this.registerWindow<WindowWait>(WinNames.WindowWait);
        this.registerWindow<WindowGetItemListShow>(WinNames.WindowGetItemListShow);
        this.registerWindow<WindowInputAction>(WinNames.WindowInputAction);
        this.registerWindow<WindowGetHeroSkinShow>(WinNames.WindowGetHeroSkinShow);

        this.registerWindow<WindowPlayEnd>(WinNames.WindowPlayEnd);
        this.registerWindow<WindowDeathPrompts>(WinNames.WindowDeathPrompts);
        this.registerWindow<WindowJiesuan>(WinNames.WindowJiesuan);
        this.registerWindow<WindowJiesuanDetail>(WinNames.WindowJiesuanDetail);
        this.registerWindow<WindowJiesuanOutline>(WinNames.WindowJiesuanOutline);

        this.registerWindow<WindowHeroAttribute>(WinNames.WindowHeroAttribute, "角 色");
        this.registerWindow<WindowBattleLoading>(WinNames.WindowBattleLoading);
        this.registerWindow<WindowTeamFight>(WinNames.WindowTeamFight);
        this.registerWindow<WindowModelSelect>(WinNames.WindowModelSelect);
        this.registerWindow<WindowModelSelectRobot>(WinNames.WindowModelSelectRobot);
        this.registerWindow<WindowMailSystem>(WinNames.WindowMailSystem);
        this.registerWindow<WindowSingleMailInfo>(WinNames.WindowSingleMailInfo);

        this.registerWindow<WindowRuneSys>(WinNames.WindowRuneSys, "铭文页");
        this.registerWindow<WindowRuneBag>(WinNames.WindowRuneBag, "铭文背包");
        this.registerWindow<WindowRuneBuyAndSell>(WinNames.WindowRuneBuyAndSell);
        this.registerWindow<WindowSellRune>(WinNames.WindowSellRune);


        this.registerWindow<WindowPVE>(WinNames.WindowPVE, "单人冒险");
        this.registerWindow<WindowPVEChallenge>(WinNames.WindowPVEChallenge);


        this.registerWindow<WindowTaskSystem>(WinNames.WindowTaskSystem, "任 务");
        this.registerWindow<WindowActivityTask>(WinNames.WindowActivityTask);
        this.registerWindow<WindowDailyTask>(WinNames.WindowDailyTask);
        this.registerWindow<WindowGrowupTask>(WinNames.WindowGrowupTask);
        this.registerWindow<WindowNewUserSignin>(WinNames.WindowNewUserSignin);
        this.registerWindow<WindowSigninToday>(WinNames.WindowSigninToday);
        this.registerWindow<WindowVipCard>(WinNames.WindowVipCard);

        this.registerWindow<WindowPopoLevelup>(WinNames.WindowPopoLevelup, "泡泡合成");
        this.registerWindow<WindowTimeBox>(WinNames.WindowTimeBox, "宝 箱");
        this.registerWindow<WindowBuildMood>(WinNames.WindowBuildMood);
        this.registerWindow<WindowDebug>(WinNames.WindowDebug);
        this.registerWindow<WindowGoldStore>(WinNames.WindowGoldStore);
        this.registerWindow<WindowFindFriend>(WinNames.WindowFindFriend);
        this.registerWindow<WindowBoxReward>(WinNames.WindowBoxReward);

        this.registerWindow<WindowLoading_login>(WinNames.WindowLoading_login);
        this.registerWindow<WindowLoading_battle>(WinNames.WindowLoading_battle);
        this.registerWindow<WindowJoystick>(WinNames.WindowJoystick);
        this.registerWindow<WindowJoystickDynamic>(WinNames.WindowJoystickDynamic);
        this.registerWindow<WindowPlayerLevelUp>(WinNames.WindowPlayerLevelUp);
        this.registerWindow<WindowGuide>("WindowGuide");
        this.registerWindow<WindowActivity>(WinNames.WindowActivity);
    }

    private static void calculateScaleFactor()
    {
        // Example: reference 960x640 on 1920x1080 gives 0.5 and about 0.5926. Multiplying a pixel
        // offset by these gives canvas units.
        mScaleFactorW = ReferenceScreenWidth * 1.0f / Screen.width;
        mScaleFactorH = ReferenceScreenHeight * 1.0f / Screen.height;
    }

    public void FixPosition(RectTransform rt)
    {
        // Scales in place, so calling it twice on one RectTransform compounds. Example: (100, 50)
        // with a factor of 2 becomes (200, 100).
        rt.anchoredPosition *= ScaleFactor;
    }

    public static Vector2 worldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        // With no camera passed and no Camera.main, the result is (0, 0).
        if (camera == null)
            camera = Camera.main;
        if (camera == null)
            return Vector2.zero;

        calculateScaleFactor();

        Vector2 point = camera.WorldToScreenPoint(wPos);
        // Before initAllWindows sets the scaler, raw pixel coordinates with a bottom-left origin
        // come back instead of canvas units.
        if (mCanvasScaler == null)
            return point;

        // Moves the origin to screen centre, then scales by a blend of the width and height
        // factors weighted by matchWidthOrHeight. Example: x=1460 on a 1920-wide screen, match 1,
        // height factor 0.5926 gives (1460-960)*0.5926, about 296.
        point.x = (point.x - Screen.width * 0.5f) *
            ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);

        point.y = (point.y - Screen.height * 0.5f) *
            ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);

        return point;
    }

    public static Vector2 uiToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
            camera = Camera.main;
        if (camera == null)
            return Vector2.zero;

        // The returned point is raw WorldToScreenPoint pixels. This call only refreshes the static
        // W/H factors.
        calculateScaleFactor();

        Vector2 point = camera.WorldToScreenPoint(wPos);

        return point;
    }

    /// <summary>
    /// 屏幕坐标转UI坐标
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Vector2 screenToUIPoint(Vector3 pos)
    {
        // No null check on mCanvasScaler here, so this must not run before initAllWindows. The z
        // of pos is carried through the Vector3 and dropped when it converts to Vector2 on return.
        calculateScaleFactor();

        pos.x = (pos.x - Screen.width * 0.5f) * ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);

        pos.y = (pos.y - Screen.height * 0.5f) * ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);

        return pos;
    }

    public void windowEvtToggle(bool flag)
    {
        // The mask image is looked up lazily the first time. If PanelEvtMask is missing, nothing
        // changes and the lookup is tried again on the next call.
        if (mEvtMask == null)
        {
            if (globalUI.transform.FindChild("GlobalCanvas/PanelEvtMask"))
            {
                mEvtMask = globalUI.transform.FindChild("GlobalCanvas/PanelEvtMask").GetComponent<Image>();
                // Inverted: flag true turns the mask image off, and false turns it on.
                mEvtMask.enabled = !flag;
            }
        }
        else
        {
            mEvtMask.enabled = !flag;
        }
    }

    public void SetGlobalUIActive(bool flag)
    {
        // Hides and disables input on the whole canvas through a CanvasGroup while leaving the
        // GameObjects active, unlike toggleAllUI, which deactivates the root.
        CanvasGroup mCanvasGroup = this.mGloabCanvas.gameObject.getOrAddComponent<CanvasGroup>();
        mCanvasGroup.alpha = !flag ? 0 : 1;
        mCanvasGroup.interactable = flag;
        mCanvasGroup.blocksRaycasts = flag;
    }

    /// <summary>
    /// Id of the pending delayed hide, kept so a new tap can cancel it.
    /// </summary>
    private long delayCallId = 0;

    public void showScreenHit(Vector2 vector2)
    {
        if (this.mScreenHit != null)
        {
            // A tap while the effect is still visible cancels the pending hide and re-triggers it.
            // Each tap then gets a full one-second display.
            if (mScreenHit.activeSelf)
            {
                CoroutineManager.Singleton.stopCoroutine(delayCallId);
                mScreenHit.SetActive(false);
            }

            // Converted into canvas units centred on the screen and used as the effect's
            // localPosition under the effect panel.
            mScreenHit.transform.localPosition = WindowManager.screenToUIPoint(vector2);
            mScreenHit.SetActive(true);

            delayCallId = CoroutineManager.Singleton.delayedCall(1f, dispearHitEffect);          
        }
        else
        {
            Logger.dbg("屏幕点击特效不存在！");
        }
    }

    /// <summary>
    /// Called by the one-second delayed call; it hides the effect only if it is still shown.
    /// </summary>
    private void dispearHitEffect()
    {
        if (mScreenHit != null)
        {
            if (mScreenHit.activeSelf)
            {
                mScreenHit.SetActive(false);
            }
        }
    }

    public void onUpdate(float deltaTime)
    {
        // Ticks only open windows, passing the caller's deltaTime through. Nothing updates windows
        // unless the owner calls this every frame.
        foreach (BaseWindow window in mWindowMap.Container.Values)
        {
            if (window.IsOpen)
                window.onUpdate(deltaTime);
        }
    }

    public string GetWindowChineseName(string winName)
    {
        // Returns an empty string for names registered without a display name or not registered at
        // all.
        if (!mWinNameToChineseMap.ContainsKey(winName))
        {
            return string.Empty;
        }

        return mWinNameToChineseMap[winName];
    }

    /// <summary>
    /// The HUD mask and BG panels start inactive after initAllWindows; callers show or hide them
    /// through the returned transforms.
    /// </summary>
    public Transform GetHUDMask()
    {
        return mPanelHUDMask;
    }

    public Transform GetHUDBG()
    {
        return mPanelBG;
    }

}
