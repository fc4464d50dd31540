/*
 * Registration and account-binding form with fields for account id, password, confirmation, phone
 * and verification code. End-of-edit checks only show tips. The register button repeats the checks
 * and posts the form, with the bind flag from the window parameter. The code button posts the
 * phone number and starts a 60-second cooldown. Success events 101010 and 101014 both store the
 * credentials, dispatch event 70000 and close the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using Data;
using System.Text.RegularExpressions;
using Data.Beans;

public class WindowRegisterGame : BaseUIWindow
{
    Button mBtnClose;

    InputField mCom_IDInput;
    InputField mCom_Password;
    InputField mCom_PasswordResure;
    InputField mCom_PhoneNum;
    InputField mCom_AuthCode;

    Button mBtnRegister;

    Button mBtnGetAuthcode;

    Text txtCodeShow;

    /// <summary>
    /// Set from the window parameter in onShow and sent as the "bind" field, so the same form
    /// serves both registration and binding.
    /// </summary>
    bool isBind;

    /// <summary>
    /// Indices 0 to 8 map to the window's component list in this exact order.
    /// </summary>
    protected override void cacheComponents()
    {
        base.cacheComponents();

        mBtnClose = getComponent<Button>(0);

        mCom_IDInput = getComponent<InputField>(1);
        mCom_Password = getComponent<InputField>(2);
        mCom_PasswordResure = getComponent<InputField>(3);
        mCom_PhoneNum = getComponent<InputField>(4);
        mCom_AuthCode = getComponent<InputField>(5);

        mBtnRegister = getComponent<Button>(6);

        mBtnGetAuthcode = getComponent<Button>(7);

        txtCodeShow = getComponent<Text>(8);
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mBtnClose = null;

        mCom_IDInput = null;
        mCom_Password = null;
        mCom_PasswordResure = null;
        mCom_PhoneNum = null;
        mCom_AuthCode = null;

        mBtnRegister = null;

        mBtnGetAuthcode = null;

        txtCodeShow = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener(mBtnClose, onClose, true);

        addButtonListener(mBtnGetAuthcode, onBtnGetAuthcodeClick, true);

        addButtonListener(this.mBtnRegister, onBtnRegisterGame, true);

        // onEndEdit fires when editing ends. These handlers only show tips and do not stop a later
        // register click.
        mCom_Password.onEndEdit.AddListener(onValueChangePassWord);
        mCom_PasswordResure.onEndEdit.AddListener(onValueChangePassWordResure);
        mCom_PhoneNum.onEndEdit.AddListener(onValueChangePhoneNum);

        // Both global listeners are removed in removeListeners with the same ids and handlers.
        SingletonTemplate<GED>.Singleton.ED.addListener(101010, registerSuc);

        SingletonTemplate<GED>.Singleton.ED.addListener(101014, bindSuc);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        SingletonTemplate<GED>.Singleton.ED.removeListener(101010, registerSuc);

        SingletonTemplate<GED>.Singleton.ED.removeListener(101014, bindSuc);

    }

    void registerSuc(BaseEvent e)
    {
        // Stores the phone number, not the account id, together with the password.
        SingletonTemplate<LoginManager>.Singleton.setPlayerPassword(mCom_PhoneNum.text, mCom_Password.text);

        // Both success handlers send 10601 on event 70000, while onShow sends 10501 on the same
        // event.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10601);

        onClose();
    }

    void bindSuc(BaseEvent e)
    {
        SingletonTemplate<LoginManager>.Singleton.setPlayerPassword(mCom_PhoneNum.text, mCom_Password.text);

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10601);

        onClose();
    }

    #region 监听输入框

    void onValueChangePassWord(string str)
    {
        // Accepts one or more ASCII letters or digits. For example, "abc123" passes and "abc_123"
        // fails.
        Regex rx = new Regex("^[A-Za-z0-9]+$");

        if (!rx.IsMatch(str))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("密码是由数字加字母的方式组成,请重新输入", 2);
            str = string.Empty;
        }
    }

    void onValueChangePassWordResure(string str)
    {
        // Compares against the password field's current text when the confirmation field loses
        // focus.
        if (mCom_Password.text.CompareTo(str) != 0)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("二次密码输入不相同,请重新输入", 2);
        }
    }

    void onValueChangePhoneNum(string str)
    {
        // Eleven digits beginning with 13, 14, 15, 17 or 18. For example, "13812345678" passes and
        // "16812345678" fails.
        Regex rx = new Regex("^(13|14|15|17|18)[0-9]{9}$");

        if (!rx.IsMatch(str))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("电话号码不规范,请重新输入", 2);
        }
    }

    #endregion


    void onBtnRegisterGame()
    {
        // All five fields must be non-empty before any format check runs.
        if (mCom_IDInput.text.isNullOrEmpty() ||
            mCom_Password.text.isNullOrEmpty() ||
            mCom_PasswordResure.text.isNullOrEmpty() ||
            mCom_PhoneNum.text.isNullOrEmpty() ||
            mCom_AuthCode.text.isNullOrEmpty())
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("请完善帐号信息", 2);
            return;
        }

        Regex rx = new Regex("^[A-Za-z0-9]+$");

        // The checks run in order: password format, match, confirmation format, phone. The first
        // failure shows a tip and stops.
        if (!rx.IsMatch(mCom_Password.text)) // First password
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("密码是由数字加字母的方式组成,请重新输入", 2);
            return;
        }

        if (mCom_Password.text.CompareTo(mCom_PasswordResure.text) != 0)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("二次密码输入不相同,请重新输入", 2);
            return;
        }

        if (!rx.IsMatch(mCom_PasswordResure.text)) // Second password
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("密码是由数字加字母的方式组成,请重新输入", 2);
            return;
        }

        Regex rx2 = new Regex("^(13|14|15|17|18)[0-9]{9}$");

        if (!rx2.IsMatch(mCom_PhoneNum.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("电话号码不规范,请从新输入", 2);
            return;
        }

        Hashtable data = new Hashtable();

        data.Add("username", mCom_IDInput.text);
        data.Add("password", mCom_Password.text);
        data.Add("phone", mCom_PhoneNum.text);
        data.Add("code", mCom_AuthCode.text);
        // The "imei" field is Unity's device unique identifier.
        data.Add("imei", UnityEngine.SystemInfo.deviceUniqueIdentifier);
        data.Add("bind", isBind);

        data.Add("platform", AppConst.GetPlatform());

        // The response is not read here. The window closes only through registerSuc or bindSuc.
        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/registerGame", data);

    }

    void onBtnGetAuthcodeClick()
    {
        Regex rx2 = new Regex("^(13|14|15|17|18)[0-9]{9}$");
        if (!rx2.IsMatch(mCom_PhoneNum.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("电话号码不规范,请重新输入", 2);
            return;
        }

        Hashtable data = new Hashtable();
        data.Add("phone", mCom_PhoneNum.text);

        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/phoneCode", data);

        // The button is disabled right after the request is sent, and timeOver enables it again.
        mBtnGetAuthcode.interactable = false;

        startCoroutine(timeOver(60));
    }

    IEnumerator timeOver(int time)
    {
        // The label counts down 60s, 59s, … 1s, once per second. After the last one-second wait,
        // time reaches 0 and the button and label are restored.
        while (time > 0)
        {
            txtCodeShow.text = string.Format("{0}s后获得", time);
            yield return new WaitForSeconds(1);
            time--;
        }
        if (time <= 0)
        {
            mBtnGetAuthcode.interactable = true;
            txtCodeShow.text = "获取验证码";
        }
    }

    protected override void onShow()
    {
        base.onShow();

        // The window parameter must be a boxed bool, because the cast unboxes it directly.
        isBind = (bool)mWinParam;

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10501);
    }
}
