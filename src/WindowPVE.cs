/*
 * Shows the PVE screen: a currency icon and amount, and a grid with one UIChallengeItem cell per
 * level from PVEChallengeData. The currency type comes from the t_int_param of global row 1033.
 * The amount is the static moneyCount, read each time the window is shown. The single-player
 * button opens the mode selection window in PVE mode.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using System.Collections.Generic;
using Data.Containers;

/// <summary>
/// 闯关UI
/// </summary>
public class WindowPVE : BaseUIWindow
{
    public static int moneyCount = 0;
	
	protected override void cacheComponents()
	{
        base.cacheComponents();
	}

    protected override void clearComponents()
    {
        base.clearComponents();

    }
	
    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_startSingle", OnClickStartSingle);
    }

	protected override void onShow()
	{
        base.onShow();
        openPlayerPropertyWindow();
        SetInfo();
    }
    /// <summary>
    /// 设置信息
    /// </summary>
    void SetInfo()
    {
        t_globalBean glBean = BeanFactory.getGlobalBean(1033);
        int moneyType = glBean.t_int_param;// 金币类型；
        setImage("img_moneyIcon", SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType((MoneyType)moneyType));//金币图片
        setText("txt_money", moneyCount.ToString());//金币数量


        List<SampleCell> cellList = new List<SampleCell>();
        GameObject cell = getGameobject("cel_item");
        // Cells follow the singleton's level list order, and each cell receives its level data as
        // its cell data.
        foreach (PVEChallengeLevelData data in PVEChallengeData.Get.challengeList)
        {
            SampleCell ins = SampleCell.create<UIChallengeItem>(cell, this, null, data);
            cellList.Add(ins);
        }
        SampleGridVerticalContainer container = getComponent<SampleGridVerticalContainer>("com_ContainerGridVertical");
        container.setDatas(cellList);
        container.display();
    }



    void OnClickStartSingle()
    {
        SingletonTemplate<WindowManager>.Singleton.open("WindowModelSelect", WindowModelSelect.Type.PVE, UILayout.Center, UILayer.Popup);
        // Event 70000 is dispatched with 20402 after the selection window opens.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20402);
    }
}
