/*
 * Displays one box stack cell: count, icon and background from its TimeBoxItem, which arrives as
 * the first cell datum when shown. A click raises ClickBox with the box id, and UpdateItem
 * refreshes only the count text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;
using Data.Beans;

public class UITimeBoxListItem : SampleUICell
{
    public TimeBoxItem boxItem
    {
        get;
        private set;
    }

    protected override void addListeners()
    {
        base.addListeners();             
        addButtonListener("btn_box", OnClick_Box);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }
    
    protected override void onShow()
    {
        base.onShow();

        boxItem = mDatas[0] as TimeBoxItem;

        SetInfo();
    }

    private void SetInfo()
    {
        // Filling is skipped while the cell is not displayed.
        if (!getDisplayState())
            return;        

        setText("txt_count", boxItem.count.ToString());
        setImage("img_box", boxItem.bean.t_icon);
        setImage("img_bg", boxItem.bean.t_bg_icon);
    }

    private void OnClick_Box()
    {
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)TimeBoxData.TimeBoxEventId.ClickBox, boxItem.id);
    }

    public void UpdateItem()
    {
        setText("txt_count", boxItem.count.ToString());
    }
} 
