/*
 * A rune bag window where two tab groups pick the rune type and level, and a grid shows every rune
 * of that pair, including count-0 ones. Each cell is tracked in cellMap by its bag item. A change
 * on either tab rebuilds the grid from both groups' current selections. The window listens for
 * event 300001 from the bag and refreshes only the cells of the items it carries. The sell button
 * opens WindowSellRune, and a cell click opens WindowRuneBuyAndSell with that cell.
 */
using Data.Beans;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class WindowRuneBag : BaseUIWindow
{
    UGUITabGroup com_mainTab;
    UGUITabGroup com_LevelTab;
    SampleGridVerticalContainer scrollview;
    Dictionary<RuneBagItem, SampleCell> cellMap;
    GameObject cel_item;

    Action<WindowRuneBagCell> onClickItem;
    
    protected override void cacheComponents()
    {
        base.cacheComponents();
        com_mainTab = getComponent<UGUITabGroup>("com_mainTab");
        com_LevelTab = getComponent<UGUITabGroup>("com_LevelTab");
        scrollview = getComponent<SampleGridVerticalContainer>("com_ContainerGridVertical");
        cel_item = getGameobject("cel_item");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        com_mainTab = null;
        com_LevelTab = null;
        scrollview = null;
        cellMap.Clear();
        cellMap = null;
        cel_item = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        onClickItem = OnClickItem;
        com_mainTab.OnSelected(MainTab);
        com_LevelTab.OnSelected(LevelTab);
        addButtonListener("btn_right", OnClickSell, true);
        // Registered here and removed in removeListeners, so bag updates reach the window only
        // while its listeners are active.
        SingletonTemplate<GED>.Singleton.ED.addListener(300001, UpdateBagItem);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        onClickItem = null;
        SingletonTemplate<GED>.Singleton.ED.removeListener(300001, UpdateBagItem);
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow(new MoneyType[] { MoneyType.rune, MoneyType.diamond, MoneyType.rmb });
    }

    //切页
    void MainTab(int p)
    {
        SetScrollInfo(p, com_LevelTab.GetCurrentSelect());
    }

    //切页
    void LevelTab(int b)
    {
        SetScrollInfo(com_mainTab.GetCurrentSelect(), b);
    }

    /// <summary>
    /// Returns early while either tab reports -1. Tab values go straight to GetRuneItem, so 0 means
    /// every type or every level; for example, type 0 with level 3 lists every level-3 rune.
    /// ignoreCount true keeps unowned runes, which their cells show masked.
    /// </summary>
    void SetScrollInfo(int type, int level)
    {
        if (type == -1 || level == -1)
        {
            return;
        }
        List<SampleCell> cells = new List<SampleCell>();
        List<RuneBagItem> items = SingletonTemplate<RuneSystem>.Singleton.Bag.GetRuneItem(level, type, true);
        // Replaced on every rebuild, so update events reach only cells of the current grid.
        cellMap = new Dictionary<RuneBagItem, SampleCell>();
        foreach (RuneBagItem item in items)
        {
            SampleCell sc = null;
            cellMap.TryGetValue(item, out sc);
            sc = SampleCell.create<WindowRuneBagCell>(cel_item, this, null, new object[] { item, onClickItem });
            cells.Add(sc);
            cellMap.Add(item, sc);
        }

        scrollview.setDatas(cells);
        scrollview.display();
        // Scrolls back to the first item after each rebuild.
        scrollview.goToIndex(0);
    }

    void OnClickSell()
    {
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowSellRune);
    }

    void OnClickItem(WindowRuneBagCell item)
    {
        SingletonTemplate<WindowManager>.Singleton.open("WindowRuneBuyAndSell", item);
    }

    /// <summary>
    /// Items not in the current grid are skipped; the event carries the bag's own item objects, the
    /// same ones used as cellMap keys.
    /// </summary>
    void UpdateBagItem(BaseEvent e)
    {
        List<RuneBagItem> infos = e.Data as List<RuneBagItem>;
        foreach (RuneBagItem item in infos)
        {
            SampleCell sc = null;
            cellMap.TryGetValue(item, out sc);
            if (sc == null)
            {
                continue;
            }
            WindowRuneBagCell wrbc = sc.GetCellUI<WindowRuneBagCell>();
            wrbc.SetInfo();
        }
    }
}
