/*
 * A bulk rune sell window. The multi-select tab group picks rune groups, OnTabCallback collects
 * the matching bag items into sellList and shows their total sell value, and the sell button sends
 * sellList to RuneService in one request. Bag change events recompute the list and total from the
 * current tab selection.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Data.Beans;

public class WindowSellRune : BaseUIWindow
{
    UGUIMultipleTap com_group;
    List<int> sellList;

    List<int> sellTap;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        com_group = getComponent<UGUIMultipleTap>("com_group");
        com_group.OnSelected(OnTabCallback);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        com_group = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btnRuneBuy", OnClickSell);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)RuneSysEventId.UpdateBagItem, UpdateBagItem);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)RuneSysEventId.UpdateBagItem, UpdateBagItem);
    }

    protected override void onShow()
    {
        base.onShow();
        
    }

    private void OnTabCallback(List<int> p)
    {
        // sellList is rebuilt from scratch on each call, so it holds only the tabs selected at
        // that moment.
        sellList = new List<int>();
        List<RuneBagItem> items = new List<RuneBagItem>();
        foreach(var id in p)
        {
            items.AddRange(SingletonTemplate<RuneSystem>.Singleton.Bag.GetRuneItem(id, 0, false));
        }
        int allmoney = 0;
        foreach(var item in items)
        {
            sellList.Add(item.bean.t_id);
            // The total counts every copy, e.g. 3 copies at 10 plus 1 at 50 give 80, but sellList
            // gets each item's id only once.
            allmoney += item.count * item.bean.t_sell_price;
        }
        //总价
        setText("txt_sellmoney", allmoney.ToString());
        // obj_RuneBuy shows when the selection is worth nothing.
        getGameobject("obj_RuneBuy").SetActive(allmoney == 0);
    }

    private void OnClickClose()
    {
        onClose();
    }

    private void OnClickSell()
    {
        sellTap = com_group.GetSelected();
        foreach(var i in sellTap)
        {
            // If any selected tab value is 3 or more, a confirmation comes first and the request
            // goes out only on confirm; otherwise it is sent at once.
            if (i >= 3)
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow("出售高级铭文损失较大，请谨慎考虑是否出售? ", () =>
                {
                    getGameobject("obj_RuneBuy").SetActive(true);                    
                    SingletonTemplate<RuneService>.Singleton.reqSellSuneMore(sellList);
                }, null, "确定", "取消", "提示");
                return;
            }
        }

        // Both paths activate obj_RuneBuy before sending the request.
        getGameobject("obj_RuneBuy").SetActive(true);
        SingletonTemplate<RuneService>.Singleton.reqSellSuneMore(sellList);
    }

    private void UpdateBagItem(BaseEvent e)
    {
        // Reads the selection again so that sellList and the total match the bag after it changes.
        sellTap = com_group.GetSelected();
        OnTabCallback(sellTap);
    }
}
