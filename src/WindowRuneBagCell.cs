/*
 * A grid cell for one rune in the bag window. onShow reads the bag item and the click callback
 * from mDatas. SetInfo shows the bag count plus the number of that rune currently equipped, from
 * GetDressUpRune; for example, 2 in the bag and 1 equipped shows 3. The mask appears only when
 * that total is 0. The window calls SetInfo again when the bag changes.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class WindowRuneBagCell:SampleUICell
{
    public RuneBagItem item
    {
        get;
        private set;
    }

    Action<WindowRuneBagCell> onClick;

    public int dressCount
    {
        get;
        private set;
    }

    public int count
    {
        get;
        private set;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_click", OnClick,true);
    }

    protected override void onShow()
    {
        base.onShow();
        item = mDatas[0] as RuneBagItem;
        onClick = mDatas[1] as Action<WindowRuneBagCell>;
        SetInfo();
    }

    public void SetInfo()
    {
        // Recomputed on each SetInfo, so the equipped part is current only as of the last refresh.
        dressCount = SingletonTemplate<RuneSystem>.Singleton.GetDressUpRune(item.bean.t_id);
        count = item.count + dressCount;

        getGameobject("obj_mask").SetActive(count == 0);

        setText("txtName", item.bean.t_name);
        setText("txt_desc", item.bean.t_desc);
        setText("txt_count", count.ToString());
        setImage("img_icon", item.bean.t_icon1);
        setImage("img_iconBg", item.bean.t_icon2);
    }

    void OnClick()
    {
        onClick(this);
    }

}
