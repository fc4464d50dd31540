/*
 * Password reset window: the user enters a phone number, requests a verification code, then sends
 * a new password together with that code. Both requests go through HttpReq. The outcome arrives as
 * GED events 101012 and 101013, which are registered in addListeners and removed in
 * removeListeners. A coroutine disables the code button for 60 seconds after each request.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using System.Text.RegularExpressions;

public class WindowChangePassword : BaseUIWindow
{
    Button mBtnClose;
    InputField mCom_PhoneNum;
    InputField mCom_code;
    InputField mCom_Password;
    InputField mCom_ResurePassword;
    Button mBtnRegister;
    Button mBtnGetAuthcode;
    Text mTxtShowTime;

    public WindowChangePassword()
    {

    }

    override protected void cacheComponents()
    {
        base.cacheComponents();
        // Components are taken by child index 0 to 7, so the prefab order must match these
        // indices.
        mBtnClose = getComponent<Button>(0);
        mCom_PhoneNum = getComponent<InputField>(1);
        mCom_code = getComponent<InputField>(2);
        mCom_Password = getComponent<InputField>(3);
        mCom_ResurePassword = getComponent<InputField>(4);
        mBtnRegister = getComponent<Button>(5);
        mBtnGetAuthcode = getComponent<Button>(6);
        mTxtShowTime = getComponent<Text>(7);
    }

    override protected void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mCom_PhoneNum = null;
        mCom_code = null;
        mCom_Password = null;
        mCom_ResurePassword = null;
        mBtnRegister = null;
        mBtnGetAuthcode = null;
        mTxtShowTime = null;
    }

    override protected void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnRegister,onBtnRegisterClick);
        addButtonListener(mBtnGetAuthcode,onBtnGetAuthcodeClick);
        SingletonTemplate<GED>.Singleton.ED.addListener(101012, changeSuc);
        SingletonTemplate<GED>.Singleton.ED.addListener(101013, changeFailed);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101012, changeSuc);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101013, changeFailed);
    }

    private void changeSuc(BaseEvent e)
    {
        // Success closes the window, then deletes the stored player code through LoginManager.
        onClose();
        SingletonTemplate<LoginManager>.Singleton.deletePlayerCode();
    }

    private void changeFailed(BaseEvent e)
    {
        // Failure clears the code and the new password but leaves the phone number and the confirm
        // field.
        mCom_code.text = string.Empty;
        mCom_Password.text = string.Empty;
    }

    void onBtnRegisterClick()
    {
        // Checks run in this order: all four fields filled, password letters and digits only,
        // password equal to confirm, confirm letters and digits only, then phone format. The first
        // failing check shows its tip and nothing is sent.
        if (mCom_PhoneNum.text.isNullOrEmpty() || mCom_code.text.isNullOrEmpty() || mCom_Password.text.isNullOrEmpty() || mCom_ResurePassword.text.isNullOrEmpty())
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("请完善帐号信息");
        }
        else
        {
            // Matches one or more ASCII letters or digits, so "abc123" passes while "abc_123" or a
            // password with a space fails.
            Regex reg = new Regex("^[A-Za-z0-9]+$");
            if (!reg.IsMatch(mCom_Password.text))
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("密码是由数字加字母的方式组成,请重新输入");
            }
            else if (mCom_Password.text.CompareTo(mCom_ResurePassword.text) != 0)
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("二次密码输入不相同,请重新输入");
            }
            else if (!reg.IsMatch(mCom_ResurePassword.text))
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("密码是由数字加字母的方式组成,请重新输入");
            }
            else
            {
                //正则表达式验证电话号码
                Regex regPhone= new Regex("^(13|14|15|17|18)[0-9]{9}$");
                // The phone pattern needs 11 digits starting with 13, 14, 15, 17 or 18. So 15
                // followed by nine digits passes, while a 16 or 19 prefix or 12-digit input fails.
                if (!regPhone.IsMatch(mCom_PhoneNum.text)) {
                    SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("电话号码不规范,请重新输入");
                }
                else
                {
                    Hashtable hashTab = new Hashtable();
                    hashTab.Add("password", mCom_Password.text);
                    hashTab.Add("phone", mCom_PhoneNum.text);
                    hashTab.Add("code", mCom_code.text);
                    hashTab.Add("platform",AppConst.GetPlatform());

                    SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/changePassword", hashTab);
                }
            }
        }
    }

    void onBtnGetAuthcodeClick()
    {
        Regex regPhone = new Regex("^(13|14|15|17|18)[0-9]{9}$");
        if (!regPhone.IsMatch(mCom_PhoneNum.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("电话号码不规范,请重新输入");
        }
        else
        {
            Hashtable hashTab = new Hashtable();
            hashTab.Add("phone", mCom_PhoneNum.text);
            SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/phoneCode", hashTab);
            // The button is disabled before the countdown starts, and only timeOver re-enables it.
            mBtnGetAuthcode.interactable = false;
            startCoroutine(timeOver(60));
        }
    }

    IEnumerator timeOver(int time)
    {
        // With time 60 the label shows 60 down to 1, once per second. After the 60th wait the
        // button is re-enabled and the label is reset.
        while (time>0)
        {
            mTxtShowTime.text = string.Format("{0}s后获得", time);
            yield return new WaitForSeconds (1f);
            time--;
        }

        if (time<=0)
        {
            mBtnGetAuthcode.interactable = true;
            mTxtShowTime.text = "获取验证码";
        }
    }


    protected override void onShow()
    {
        base.onShow();
    }
}
