/*
 * A rune page editor. A hero list drives a grid of rune slots, a page summary, a rune selection
 * list and a swap panel, all built in cacheComponents from named UIInterface parts, with their
 * callbacks wired there. Selecting a slot moves between three bottom-button modes set by
 * BottomBtnState, and requests go to RuneService with pageInfo.page.heroId. Results come back as
 * GED events: bag changes refresh the selection list, page changes update the slots and move the
 * selection to the next empty slot, and unlock results go to unitItems.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class WindowRuneSys : BaseUIWindow
{
    UIRuneUnitItems unitItems;
    UIRuneHeroList heroList;
    UIRunePageInfo pageInfo;
    UISelectRuneList selectRuneList;
    UIRuneChange runeChange;
    Hashtable winParam;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        // The rune bag is initialised before any panel is built.
        SingletonTemplate<RuneSystem>.Singleton.InitRuneBag();

        heroList = new UIRuneHeroList(getComponent<UIInterface>("ins_BottomContent"), this);
        heroList.AddEvent(OnSelectHeroCallback);

        unitItems = new UIRuneUnitItems(getComponent<UIInterface>("ins_RuneUnitItems"));
        unitItems.AddEvent(SelectRuntItem);

        pageInfo = new UIRunePageInfo(getComponent<UIInterface>("ins_RightInfo"), this);

        selectRuneList = new UISelectRuneList(getComponent<UIInterface>("ins_selectRuneList"), this);
        selectRuneList.AddEvent(OnSelectRuneReturn, OnSelectRune);

        runeChange = new UIRuneChange(getComponent<UIInterface>("ins_RuneChange"));

       
    }



    protected override void clearComponents()
    {
        base.clearComponents();
        heroList = null;
        unitItems = null;
        pageInfo = null;
        selectRuneList = null;
        runeChange = null;
        
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Puts the bottom buttons in their default mode whenever listeners are added.
        BottomBtnState(0);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)RuneSysEventId.UpdateBagItem, UpdateBagItem);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)RuneSysEventId.UpdateRuneToPage, UpdateRuneToPage);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)RuneSysEventId.UnlockRuneUnit, UnlockRuneUnit);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)RuneSysEventId.UpdateBagItem, UpdateBagItem);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)RuneSysEventId.UpdateRuneToPage, UpdateRuneToPage);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)RuneSysEventId.UnlockRuneUnit, UnlockRuneUnit);
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow(new MoneyType[] { MoneyType.rune, MoneyType.diamond, MoneyType.rmb });

        int heroId = 0;
        winParam = mWinParam as Hashtable;
        // Without a Hashtable parameter the hero id stays 0.
        if (winParam != null)
        {
            heroId = winParam.HashToInt("heroId");
        }

        heroList.Init(heroId);
    }

    //选择英雄回调
    private void OnSelectHeroCallback(int heroId)
    {
        // A new hero resets the view: the slots and page summary are shown, and the selection list
        // and swap panel are hidden.
        unitItems.Show();
        unitItems.Init(heroId);
        pageInfo.Init(heroId);
        pageInfo.Show();
        selectRuneList.Hide();
        runeChange.Hide();
    }

    private void SelectRuntItem(RuneUnit unit)
    {
        // For a locked slot that offers neither gold nor level unlock, only the required hero
        // level is shown. Otherwise the unit that GetLockUnit returns for the slot's type is
        // offered for paid unlock.
        if (!unit.isUnlock)
        {
            if (!unit.showGoldUnlock && !unit.showLevelUnlock)
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openUpTipWindow(string.Format("英雄升到{0}级解锁!", unit.bean.unLockLevel));
            }
            else
            {
                RuneUnit u = unitItems.page.GetLockUnit(unit.bean.type);
                UnlockRuneUnit(u);
            }
            return;
        }
        pageInfo.Hide();
        selectRuneList.Show();
        selectRuneList.Init(unit);
        
        //对存在的铭文进行处理
        if (unit.runeBean != null)
        {
            BottomBtnState(2);
            unitItems.Hide();
            runeChange.Show();
            selectRuneList.SetReturnBtnActive(false);
            string color = unitItems.GetUnitActiveBg(unit.bean.id);
            runeChange.SetInfo(unit, color);
        }
    }

    private void OnSelectRune(int id, RuneUnit unit)
    {
        //替换
        if (unit.runeBean != null)
        {
            BottomBtnState(1);
            unitItems.Hide();
            runeChange.Show();
            string color = unitItems.GetUnitActiveBg(unit.bean.id);
            runeChange.SetInfo(unit, id, color);
            return;
        }
        else
        {
            SingletonTemplate<RuneService>.Singleton.reqInsertSune(pageInfo.page.heroId, unit.bean.id, id);
        }
    }

    private void OnSelectRuneReturn()
    {
        selectRuneList.Hide();
        pageInfo.Show();
        unitItems.SelectItem(null);
    }

    private void UnlockRuneUnit(RuneUnit unit)
    {
        // A null unit does nothing. Otherwise the prompt shows the slot's cost and currency name,
        // and only confirming sends the unlock request for the current page's hero.
        if (unit == null)
        {
            return;
        }
        string notice = string.Format("是否花费{0}{1}提前解锁?", unit.bean.money, SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType((MoneyType)unit.bean.moneyType));
        Action action = () =>
        {
            SingletonTemplate<RuneService>.Singleton.reqUnLockRune(pageInfo.page.heroId, unit.bean.id);
        };
        SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(notice, new UnityEngine.Events.UnityAction(action), null, "确定", "取消", "提示");
    }

    //右下按钮

    private void BottomBtnState(int s)
    {
        //获取铭文
        if (s == 0)
        {
            // Mode 0 is the default, 1 previews a replacement and 2 acts on an occupied slot; any
            // other value changes nothing. Each mode sets both labels and both button handlers
            // together.
            setText("txt_rightBtn", "获取铭文");
            setText("txt_leftBtn", "一键卸下");
            addButtonListener("btn_right", OnClickGetRune);
            addButtonListener("btn_left", OnClickUnloadAll);
        }
        else if (s == 1)//取消替换
        {
            setText("txt_leftBtn", "取消");
            setText("txt_rightBtn", "替换");
            addButtonListener("btn_left", OnClickCancelChangeRune);
            addButtonListener("btn_right", OnClickSureChangeRune);
        }
        else if (s == 2)
        {
            setText("txt_leftBtn", "取消");
            setText("txt_rightBtn", "卸下");
            addButtonListener("btn_left", OnClickCancelChangeRune);
            addButtonListener("btn_right", OnClickUnloadRune);
        }
    }

    //一键卸下
    private void OnClickUnloadAll()
    {
        RunePage page = unitItems.page;
        List<int> loadRunes = page.GetAllLoadRune();
        // No request is sent when the page has no loaded rune.
        if (loadRunes.Count == 0)
        {
            return;
        }
        SingletonTemplate<RuneService>.Singleton.reqCancellSune(page.heroId, loadRunes);
    }
    //获取铭文
    private void OnClickGetRune()
    {
        Hashtable ht = new Hashtable();
        ht.Add("ui", "WindowRuneBag");
        // Opens the rune bag by loading UIScene with the ui key set to WindowRuneBag.
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, ht);
    }
    //确定替换铭文
    private void OnClickSureChangeRune()
    {
        // The default layout is restored before the check, so choosing the rune already in the
        // slot just closes the preview without a request.
        unitItems.Show();
        runeChange.Hide();
        BottomBtnState(0);
        if (runeChange.unit.runeBean.t_id == runeChange.newRuneId)
        {
            return;
        }
        SingletonTemplate<RuneService>.Singleton.reqInsertSune(pageInfo.page.heroId, runeChange.unit.bean.id, runeChange.newRuneId);
    }
    //取消替换铭文
    private void OnClickCancelChangeRune()
    {
        unitItems.Show();
        runeChange.Hide();
        BottomBtnState(0);
        selectRuneList.SetReturnBtnActive(true);
    }
    //需要卸下铭文
    private void OnClickUnloadRune()
    {
        // Unloads only the slot shown in the swap panel, identified by its slot id.
        List<int> unloads = new List<int>();
        unloads.Add(runeChange.unit.bean.id);
        SingletonTemplate<RuneService>.Singleton.reqCancellSune(pageInfo.page.heroId, unloads);
        unitItems.Show();
        runeChange.Hide();
        BottomBtnState(0);
    }

    //更新背包中的信息
    private void UpdateBagItem(BaseEvent b)
    {
        List<RuneBagItem> items = b.Data as List<RuneBagItem>;
        selectRuneList.UpdateBag(items);
    }

    //更新页中的铭文
    private void UpdateRuneToPage(BaseEvent b)
    {
        // The event data is a Hashtable with page and units keys, and every listed unit is updated
        // in the slot grid.
        Hashtable ht = b.Data as Hashtable;
        RunePage page = ht.HashToObject<RunePage>("page");
        List<RuneUnit> units = ht.HashToObject<List<RuneUnit>>("units");
        foreach (var unit in units)
        {
            unitItems.UpdateRuneToUnit(page, unit);
        }
        //如果是当前显示的页，那就更新界面
        if (page.Equals(pageInfo.page))
        {
            // Only the page that the summary currently shows is redrawn; other pages are updated
            // in the grid only.
            pageInfo.Init(page.heroId);
        }

        SetNextRuneUnit(page);
    }

    //寻找下一个选择的内容
    private void SetNextRuneUnit(RunePage page)
    {
        List<UIRuneUnitItem> units = unitItems.runeItemList;
        UIRuneUnitItem curSelectUnit = unitItems.curSelectUnit;
        // The selection stays put when no slot is selected or when the page holds no rune at all.
        if (curSelectUnit == null)
        {
            return;
        }

        if (page.GetAllLoadRune().Count == 0)
        {
            return;
        }

        // The search starts at the first slot of the selected slot's row of five. Index 7 gives 7
        // / 5 * 5 = 5, while index 0 starts at 1, so the first slot is checked last.
        int index = units.IndexOf(curSelectUnit);
        if (index != 0)
        {
            int addindex = index / 5;
            index = addindex * 5;           //把 index 转化成行数开头，然后查找其他
        }
        else
        {
            index++;
        }

        // Checks each slot at most once and wraps to 0 past the end; with 10 slots and a start of
        // 5, the order is 5 to 9, then 0 to 4. The first unlocked slot without a rune is selected
        // and opened in the list.
        for (int i = 0; i < units.Count; i++)
        {
            if (index >= units.Count)
            {
                index = 0;
            }

            UIRuneUnitItem uitem = units[index];
            //找到合适的值
            if (!uitem.unit.HasRune && uitem.unit.isUnlock)
            {
                unitItems.SelectItem(uitem);
                selectRuneList.Init(uitem.unit);
                return;
            }
            index++;
        }
        // When no free unlocked slot exists, the selection is cleared and the page summary
        // replaces the list.
        unitItems.SelectItem(null);
        pageInfo.Show();
        selectRuneList.Hide();
    }

    //解锁某个铭文
    private void UnlockRuneUnit(BaseEvent b)
    {
        Hashtable ht = b.Data as Hashtable;
        unitItems.UnloadRuneUnit(ht.HashToObject<RunePage>("page"), ht.HashToObject<RuneUnit>("unit"));
    }
}
