/*
 * onShow clears the selection, and SetItemList builds one cell per bag item, keyed by item id in
 * mCells. ShowExplain then highlights the selected cell and opens the explain child for it. Clicks
 * change only the selection. Event 101037 rebuilds the whole list, while events 101039 and 101040
 * redraw a single cell by id. Cells receive whatever onClickItem holds when they are created, and
 * addListeners is what sets it.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// The bag: every BagService item in t_itemBean order. The selected item is explained in the
/// WindowChildItemExplain child, which also leads to use and to WindowItemSell.
/// </summary>
public class WindowBackpack : BaseUIWindow
{
    private SampleContainer mContainer;
    private GameObject mCellItem;
    /// <summary>
    /// Rebuilt on each SetItemList and used by RefreshItem and ShowExplain to find a cell by item
    /// id; Add throws if an id comes twice.
    /// </summary>
    private Dictionary<long, SampleCell> mCells;
    private Action<CellBackpackItem> onClickItem;
    /// <summary>
    /// 0 means no selection; onShow resets it so each opening starts at the first item.
    /// </summary>
    private long mSelectId;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainer = getComponent<SampleContainer>("com_grid");
        mCellItem = getGameobject("cel_item");
        // The template stays hidden and is handed to SampleCell.create for every item.
        mCellItem.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainer = null;
        mCellItem = null;
        mCells = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Stored once so every cell gets the same action; it is cleared again in removeListeners.
        onClickItem = OnClickItem;
        // 101037 rebuilds everything. 101039 carries a ResAddItem and 101040 a boxed long; both
        // refresh one cell.
        SingletonTemplate<GED>.Singleton.ED.addListener(101037, OnBagChange);
        SingletonTemplate<GED>.Singleton.ED.addListener(101039, OnItemCountChange);
        SingletonTemplate<GED>.Singleton.ED.addListener(101040, OnItemInvalid);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        onClickItem = null;
        SingletonTemplate<GED>.Singleton.ED.removeListener(101037, OnBagChange);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101039, OnItemCountChange);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101040, OnItemInvalid);
    }

    protected override void onShow()
    {
        base.onShow();
        mSelectId = 0;
        SetItemList();
    }

    int SortItem(BagItem a, BagItem b)
    {
        // Orders by t_index, e.g. 3 before 7. List.Sort is not stable, so items with equal t_index
        // have no fixed order.
        return BeanFactory.getItemBean(a.modelId).t_index.CompareTo(BeanFactory.getItemBean(b.modelId).t_index);
    }

    /// <summary>
    /// Rebuilds the list and keeps the selection, or selects the first item when the selected one
    /// has left the bag.
    /// </summary>
    void SetItemList()
    {
        List<BagItem> items = new List<BagItem>(SingletonTemplate<BagService>.Singleton.mDicBagList.Values);
        items.Sort(SortItem);
        mCells = new Dictionary<long, SampleCell>();
        List<SampleCell> cells = new List<SampleCell>();
        foreach (BagItem item in items)
        {
            SampleCell cell = SampleCell.create<CellBackpackItem>(mCellItem, this, null, item, onClickItem);
            mCells.Add(item.id, cell);
            cells.Add(cell);
        }
        mContainer.setDatas(cells);
        mContainer.display();

        // E.g. item 42 stays selected while it is still in the bag. Once it is gone, the first
        // sorted item is selected, or 0 if the bag is empty.
        if (!mCells.ContainsKey(mSelectId))
        {
            mSelectId = items.Count > 0 ? items[0].id : 0;
        }
        ShowExplain();
    }

    void ShowExplain()
    {
        SampleCell cell = null;
        // With no cell for the selection, as with an empty bag, the explain child is hidden.
        if (!mCells.TryGetValue(mSelectId, out cell))
        {
            hideSpecialChildWindow(WinNames.WindowChildItemExplain);
            return;
        }
        // Every cell is set, which also clears the previous highlight.
        foreach (var kv in mCells)
        {
            kv.Value.GetCellUI<CellBackpackItem>().SetSelect(kv.Key == mSelectId);
        }
        // The BagItem becomes the child window's parameter.
        openSpecialChildWindow(WinNames.WindowChildItemExplain, cell.GetCellUI<CellBackpackItem>().item);
    }

    void OnClickItem(CellBackpackItem cell)
    {
        mSelectId = cell.item.id;
        ShowExplain();
    }

    void OnBagChange(BaseEvent e)
    {
        SetItemList();
    }

    void OnItemCountChange(BaseEvent e)
    {
        RefreshItem((e.Data as ResAddItem).id);
    }

    void OnItemInvalid(BaseEvent e)
    {
        RefreshItem((long)e.Data);
    }

    void RefreshItem(long id)
    {
        SampleCell cell = null;
        // Ids without a cell are ignored; only event 101037 adds cells.
        if (!mCells.TryGetValue(id, out cell))
        {
            return;
        }
        cell.GetCellUI<CellBackpackItem>().SetInfo();
        // The explain child is reopened only for the selected item, so its count and use button
        // follow the change.
        if (id == mSelectId)
        {
            ShowExplain();
        }
    }
}

/// <summary>
/// One bag item: mDatas[0] is the BagItem, mDatas[1] the click action.
/// </summary>
public class CellBackpackItem : SampleUICell
{
    /// <summary>
    /// Kept so SetInfo can restore the highlight when the cell redraws.
    /// </summary>
    private bool mSelect;

    public BagItem item
    {
        get { return mDatas[0] as BagItem; }
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_cell", OnClick);
    }

    protected override void onShow()
    {
        base.onShow();
        SetInfo();
    }

    public void SetInfo()
    {
        // Skipped while hidden; onShow calls it again when the cell is shown.
        if (!getDisplayState())
        {
            return;
        }
        t_itemBean bean = BeanFactory.getItemBean(item.modelId);
        setImage("img_bg", bean.t_bg_icon);
        setImage("img_icon", bean.t_icon);
        setText("txt_count", item.count.ToString());
        setGameobjectActive("obj_invalid", item.invalid);
        setGameobjectActive("obj_select", mSelect);
    }

    public void SetSelect(bool select)
    {
        mSelect = select;
        setGameobjectActive("obj_select", select);
    }

    /// <summary>
    /// Runs the action WindowBackpack passed in, which holds the link back to the window.
    /// </summary>
    void OnClick()
    {
        (mDatas[1] as Action<CellBackpackItem>)(this);
    }
}
