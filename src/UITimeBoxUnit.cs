/*
 * Renders one box hole and its open button from a TimeBoxOpenUnit. Init picks one of three
 * layouts: state 0 for an empty unlocked hole, 1 for a hole with a box, and 2 for a locked hole
 * showing its unlock level. While a box counts down, Timer refreshes the time text and the
 * fast-open cost, and it switches to the ready layout once one second or less remains. The button
 * sends a free open when the box is ready, or asks for confirmation before a paid open.
 */
using System;
using UnityEngine;
using Data.Beans;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITimeBoxUnit:UIInterfaceItem
{
    private GameObject obj_state0;
    private GameObject obj_state1;
    private GameObject obj_state2;

    /// <summary>
    /// Fast-open cost from the last Timer call; OnClickOpen uses it to choose between a free and a
    /// paid request.
    /// </summary>
    private int openMoney;

    public UITimeBoxUnit(UIInterface ins)
        : base(ins)
    {
        obj_state0 = getGameobject("obj_state0");
        obj_state1 = getGameobject("obj_state1");
        obj_state2 = getGameobject("obj_state2");

        addButtonListener("btnOpen", OnClickOpen);
    }

    public TimeBoxOpenUnit unitData
    {
        get;
        private set;
    }

    public override void Init(object param)
    {
        unitData = param as TimeBoxOpenUnit;
        if (unitData.unlockState == 1)
        {
            if (unitData.boxId == 0)
            {
                OpenState(0);
            }
            else
            {
                OpenState(1);
                SetBoxInfo();
            }
        }
        else
        {
            OpenState(2);
            this.setText("txt_unlockLevel", string.Format("{0}级解锁", unitData.unlockLevel));
        }
    }

    private void OpenState(int index)
    {
        bool bShow0 = false;
        bool bShow1 = false;
        bool bShow2 = false;

        switch(index)
        {
            case 0:
                bShow0 = true;
                break;
            case 1:
                bShow1 = true;
                break;
            case 2:
                bShow2 = true;
                break;
        }

        // Only objects whose active state differs are toggled.
        if (obj_state0.activeSelf != bShow0)
        {
            obj_state0.SetActive(bShow0);
        }

        if (obj_state1.activeSelf != bShow1)
        {
            obj_state1.SetActive(bShow1);
        }

        if (obj_state2.activeSelf != bShow2)
        {
            obj_state2.SetActive(bShow2);
        }
    }

    private void SetBoxInfo()
    {
        RectTransform rectTrans = this.getComponent<RectTransform>("img_icon");
        rectTrans.sizeDelta = new Vector2(150, 150);
        setImage("img_icon", unitData.boxBean.t_icon);
        setText("txtName", unitData.boxBean.t_name);
        setText("txt_desc", unitData.boxBean.t_desc);        

        // One second or less counts as ready: the open icon replaces the closed one and the cost
        // icon is hidden.
        if (unitData.boxOpenLeftTime <= 1)
        {
            setText("txt_state", "已解锁");
            setText("txtBtnLeft", "确 定");
            getGameobject("img_moneyIcon").SetActive(false);
            this.setText("txt_item", "开启宝箱");
            setImage("img_icon", unitData.boxBean.t_icon_open);
        }
        else
        {
            setText("txtBtnLeft", "立即开启");
            getGameobject("img_moneyIcon").SetActive(true);
            setImage("img_moneyIcon", SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType((MoneyType)unitData.boxBean.t_moneyType));
            // Timer calls back into SetBoxInfo only at one second or less, where SetBoxInfo takes
            // the ready branch, so the two calls do not loop.
            Timer();
        }
    }

    public void Timer()
    {
        int totalSeconds = unitData.boxOpenLeftTime;

        setText("txt_state", TimeUtils.SecondsToDayString_Tow(totalSeconds));         
        openMoney = unitData.FastOpenBoxMoney();
        this.setText("txt_item", "X" + openMoney.ToString());

        if (unitData.boxOpenLeftTime <= 1)
        {
            SetBoxInfo();
        }
    }
    
    private void OnClickOpen()
    {
        // Locked or empty holes ignore the button.
        if (unitData.unlockState == 0 || unitData.boxId == 0)
            return;
        if (unitData.boxOpenLeftTime <= 0 || openMoney == 0)
        {
            // The service takes 1-based hole ids, hence Index+1; false requests the open without
            // paying.
            SingletonTemplate<BoxService>.Singleton.reqOpenBox(unitData.Index+1, false);       

            WindowTimeBox.curOpenBox = unitData.boxBean;
        }
        else
        {
            string title = string.Format("开启需要消耗{0}{1}", openMoney,
                SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType((MoneyType)unitData.boxBean.t_moneyType));
            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(
                            title,
                            () => { SingletonTemplate<BoxService>.Singleton.reqOpenBox(unitData.Index+1, true);
                                    WindowTimeBox.curOpenBox = unitData.boxBean;
                            },
                             null,
                              "确定",
                              "取消",
                              "提示");
        }
    }   
}
