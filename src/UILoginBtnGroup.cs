/*
 * Login button group with guest, ID, WeChat and QQ buttons, fetched by child index 0 to 3. Init
 * wires each button to a LoginManager request, or, for the ID button, to opening
 * WindowIDLoginGame. Every click also dispatches event 70000 with its own code on GED.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoginBtnGroup : UIInterfaceItem {

    private Button mBtn_guestLogin;
    private Button mBtn_IdLogin;
    private Button mBtn_WechatLogin;
    private Button mBtn_QQlogin;

    public UILoginBtnGroup(UIInterface ins, BaseWindow window) : base(ins, window)
    {

    }

    public override void Init(object param)
    {
        base.Init(param);
        mBtn_guestLogin   = getComponent<Button>(0);
        mBtn_IdLogin      = getComponent<Button>(1);
        mBtn_WechatLogin  = getComponent<Button>(2);
        mBtn_QQlogin = getComponent<Button>(3);

        // The QQ button is hidden but is still wired below.
        mBtn_QQlogin.gameObject.SetActive(false);
        // Clearing listeners before adding keeps one handler per button when Init runs again, as
        // it does on each show of the login screen.
        mBtn_guestLogin.onClick.RemoveAllListeners();
        mBtn_IdLogin.onClick.RemoveAllListeners();
        mBtn_WechatLogin.onClick.RemoveAllListeners();
        mBtn_QQlogin.onClick.RemoveAllListeners();
        mBtn_guestLogin.onClick.AddListener(onBtn_guestLoginClick);
        mBtn_IdLogin.onClick.AddListener(onBtn_IdLoginClick);
        mBtn_WechatLogin.onClick.AddListener(onBtn_WechatLoginClick);
        mBtn_QQlogin.onClick.AddListener(onBtn_QQloginClick);
    }

    private void onBtn_guestLoginClick() {
        SingletonTemplate<LoginManager>.Singleton.guestLogin();
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10401);
    }

    private void onBtn_IdLoginClick() {
        // Opens the ID login window and stores LoginType before the event is dispatched.
        eocreationServiceId();
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "IDPassWord");
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10402);
    }

    void quickIdLogin()
    {
        SingletonBehaviour<QuickManager>.Singleton.reqLogin();
    }

    private void eocreationServiceId()
    {
        // Opens WindowIDLoginGame only if it is not open yet.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowIDLoginGame"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowIDLoginGame");
        }
    }

    private void Test() {
        // Hides every button except the ID one and moves that button to (0, 103, 0).
        mBtn_WechatLogin.gameObject.SetActive (false);
        mBtn_QQlogin.gameObject.SetActive(false);
        mBtn_guestLogin.gameObject.SetActive(false);
        mBtn_IdLogin.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,103,0);
    }

    void Quicky()
    {
        // Same layout change as Test.
        mBtn_WechatLogin.gameObject.SetActive(false);
        mBtn_QQlogin.gameObject.SetActive(false);
        mBtn_guestLogin.gameObject.SetActive(false);
        mBtn_IdLogin.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 103, 0);
    }


    private void onBtn_WechatLoginClick()
    {
        SingletonTemplate<LoginManager>.Singleton.reqWeChatLogin();
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10404);
    }

    private void onBtn_QQloginClick()
    {
        SingletonTemplate<LoginManager>.Singleton.reqQQLogin();
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10403);
    }
}
