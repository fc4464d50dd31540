/*
 * Lists the bag runes that fit a chosen rune slot and reports the pick. CreateList asks the bag
 * for runes of the slot's type across all levels with count above 0, and builds one cell per rune;
 * all cells share one XProperty. A click lands in OnSelectItem, which moves the highlight and
 * passes the rune id and current unit to the onSelect callback from AddEvent. That callback must
 * be set before any click. UpdateBag rebuilds the list from the bag's current counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UISelectRuneList:UIInterfaceItem
{
    Action onReturn;

    Action<int,RuneUnit> onSelect;
    XProperty<UISelectRuneCell> onSelectItem;

    UISelectRuneCell lastSelectCell;

    GameObject cel_Item;

    RuneUnit unit;

    SampleVerticalContainer scrollview;

    Dictionary<RuneBagItem, SampleCell> cellMap;

    public UISelectRuneList(UIInterface ins, BaseUIWindow window) :base(ins, window)
    {
        scrollview = getComponent<SampleVerticalContainer>("com_ContainerVertical");
        cel_Item = getGameobject("cel_Item");

        addButtonListener("btn_return", ClickReturn, true);

        onSelectItem = new XProperty<UISelectRuneCell>();
        onSelectItem.addListener(OnSelectItem);
    }

    /// <summary>
    /// The list is rebuilt only when the slot type changes. The same unit returns at once; a
    /// different unit of the same type just replaces unit and keeps the cells, as when moving
    /// between two type-2 slots. The first call always builds because unit starts null.
    /// </summary>
    public override void Init(object param)
    {
        RuneUnit tempUnit = param as RuneUnit;

        if (unit != null)
        {
            if (unit.Equals(tempUnit))
            {
                return;
            }
            else if (unit.bean.type == tempUnit.bean.type)
            {
                unit = tempUnit;
                return;
            }
        }

        unit = tempUnit;
        CreateList();
    }

    void CreateList()
    {
        if (unit == null)
        {
            return;
        }
        List<RuneBagItem> items = SingletonTemplate<RuneSystem>.Singleton.Bag.GetRuneItem(0, unit.bean.type, false);

        List<SampleCell> cells = new List<SampleCell>(items.Count);
        cellMap = new Dictionary<RuneBagItem, SampleCell>();
        foreach (RuneBagItem item in items)
        {
            SampleCell sc = SampleCell.create<UISelectRuneCell>(cel_Item, baseWindow, null, new object[] { item, onSelectItem });
            cells.Add(sc);
            cellMap.Add(item, sc);
        }


        scrollview.setDatas(cells);
        scrollview.display();
        // The tips text shows when no rune of this type is held.
        setGameobjectActive("txt_tips", cellMap.Count == 0);
    }

    public void Show()
    {
        if (!mInterface.gameObject.activeSelf)
        {
            mInterface.gameObject.SetActive(true);
        }
    }

    public void SetReturnBtnActive(bool b)
    {
        getGameobject("btn_return").SetActive(b);
    }

    /// <summary>
    /// Clears the highlight of the last cell before hiding; lastSelectCell itself is kept.
    /// </summary>
    public void Hide()
    {
        if (lastSelectCell != null)
        {
            lastSelectCell.CancelSelect();
        }
        mInterface.gameObject.SetActive(false);
    }

    void ClickReturn()
    {
        onReturn();
    }

    public void AddEvent(Action onReturn, Action<int,RuneUnit> onSelect)
    {
        this.onReturn = onReturn;
        this.onSelect = onSelect;
    }

    void OnSelectItem(UISelectRuneCell cell)
    {
        if (lastSelectCell != null)
        {
            lastSelectCell.CancelSelect();
        }
        cell.OnSelect();
        lastSelectCell = cell;
        // The rune id comes from the clicked cell, and unit is the slot passed to the latest Init.
        onSelect(cell.item.bean.t_id,unit);
    }

    public void UpdateBag(List<RuneBagItem> items)
    {
        CreateList();
    }
}
