/*
 * Account and password login window. The sure button validates the fields and posts them, with the
 * platform, to /LoginServer/login through HttpReq. The result comes back as GED event 101010 or
 * 101011. On success the credentials are saved through LoginManager and the window closes; on
 * failure the stored player code is deleted and both fields are cleared. Other buttons open
 * WindowChangePassword or WindowRegisterGame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Text.RegularExpressions;

public class WindowIDLoginGame : BaseUIWindow {

    InputField mCom_InputID;
    InputField mCom_InputPassword;
    Button mBtnForgetPassword;
    Button mBtnClose;
    Button mBtnSure; //保存按钮

    Button btnRegister;




    public WindowIDLoginGame()
    {

    }

    override protected void cacheComponents()
    {
        base.cacheComponents();
        mCom_InputID = getComponent<InputField>(0);
        mCom_InputPassword = getComponent<InputField>(1);
        mBtnForgetPassword=getComponent<Button>(2);
        mBtnClose = getComponent<Button>(3);
        mBtnSure = getComponent<Button>(4);
        btnRegister = getComponent<Button>(5);
    }

    override protected void clearComponents()
    {
        base.clearComponents();
        mCom_InputID = null;
        mCom_InputPassword = null;
        mBtnForgetPassword = null;
        mBtnClose = null;
        mBtnSure = null;
        btnRegister = null;
    }

    override protected void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnForgetPassword,onBtnForgetPasswordClick);
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnSure, onBtnSureClick);
        addButtonListener(btnRegister, onBtnRegister);

        // onEndEdit is cleared first, so adding listeners again leaves a single handler.
        mCom_InputPassword.onEndEdit.RemoveAllListeners();
        mCom_InputPassword.onEndEdit.AddListener(onValueChange);


        // WindowLoginScreen also listens for 101010, so one success both closes this window and
        // switches that screen to the enter-game panel.
        SingletonTemplate<GED>.Singleton.ED.addListener(101010, loginSucCloseWin);
        SingletonTemplate<GED>.Singleton.ED.addListener(101011, loginFailedCloseWin);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101010, loginSucCloseWin);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101011, loginFailedCloseWin);
    }

    private void loginSucCloseWin(BaseEvent e)
    {
        // Saves the ID and password still in the fields, then closes.
        SingletonTemplate<LoginManager>.Singleton.setPlayerPassword(mCom_InputID.text, mCom_InputPassword.text);
        onClose();
    }

    private void loginFailedCloseWin(BaseEvent e)
    {
        SingletonTemplate<LoginManager>.Singleton.deletePlayerCode();
        mCom_InputPassword.text = string.Empty;
        mCom_InputID.text = string.Empty;
    }

    private void onValueChange(string str)
    {
        // Runs when editing ends, not on each keystroke, and only warns. The sure button repeats
        // the check before sending.
        Regex reg = new Regex("^[A-Za-z0-9]+$");
        if (!reg.IsMatch(mCom_InputPassword.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("密码是由数字加字母的方式组成,请重新输入");
        }
    }

    void onBtnForgetPasswordClick()
    {
        // Opens WindowChangePassword only if it is not open, without closing this window.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowChangePassword"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowChangePassword");
        }
    }

    void onBtnRegister()
    {
        // The register window is opened if needed, and this window closes either way.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowRegisterGame"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowRegisterGame",false);
        }
        onClose();
    }

    void onBtnSureClick()
    {
        // An empty ID or password shows a tip first; the letter-and-digit rule is checked only
        // after both are filled.
        if (string.IsNullOrEmpty(mCom_InputID.text) || string.IsNullOrEmpty(mCom_InputPassword.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("账号或密码为空");
        }
        else
        {
            Regex reg = new Regex("^[A-Za-z0-9]+$");
            if (!reg.IsMatch(mCom_InputPassword.text))
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("密码是由数字加字母的方式组成,请重新输入");
            }
            else
            {
                Hashtable hashTab = new Hashtable();
                hashTab.Add("username", mCom_InputID.text); //用户名
                hashTab.Add("password", mCom_InputPassword.text); //密码

                hashTab.Add("platform", AppConst.GetPlatform()); //渠道号

                SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/login", hashTab);
            }
        }
    }

    protected override void onShow()
    {
        base.onShow();
    }

}
