/*
 * Manages a rune page's slot items and one selection frame that is reparented onto the chosen
 * slot. The constructor indexes its child slot items by runeType*1000 + runeUnitId. Init looks up
 * page.runeUnitMap keys in that index and ResetUnit looks up unit.bean.id, so both must follow the
 * same form. Init redraws every slot of the hero's page. UpdateInfo, UpdateRuneToUnit and
 * UnloadRuneUnit act only when given the page currently shown. A click selects the slot and
 * forwards its RuneUnit to the AddEvent callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRuneUnitItems : UIInterfaceItem
{
    public List<UIRuneUnitItem> runeItemList
    {
        get;
        private set;
    }
    Dictionary<int, UIRuneUnitItem> runeItemMap;

    Action<RuneUnit> onSelect;

    public RunePage page;

    public UIRuneUnitItem curSelectUnit
    {
        get;
        private set;
    }

    GameObject obj_selected;

    public UIRuneUnitItems(UIInterface ins) : base(ins)
    {
        obj_selected = getGameobject("obj_selected");

        runeItemMap = new Dictionary<int, UIRuneUnitItem>();
        runeItemList = new List<UIRuneUnitItem>();
        string partName = "com_item";
        // Looks up com_item1 to com_item15; for example, runeType 2 with runeUnitId 5 gives key
        // 2005, and two items sharing a key would make Add throw.
        for (int i = 1; i < 16; i++)
        {
            UIRuneUnitItem item = getComponent<UIRuneUnitItem>(partName + i);
            item.AddEvent(ClickRuntItem, OnLevelLimit);
            runeItemMap.Add(item.runeType * 1000 + item.runeUnitId, item);
            runeItemList.Add(item);
        }
    }

    public override void Init(object param)
    {
        // Hidden first; any slot whose SetInfo takes the level-limit branch shows the bubble again
        // at that slot, so it ends at the last such slot drawn.
        getGameobject("obj_leveLimit").SetActive(false);

        int heroId = (int)param;
        page = SingletonTemplate<RuneSystem>.Singleton.GetRunePage(heroId);
        if (page == null)
        {
            return;
        }

        // Page units with no matching slot item are skipped.
        foreach (KeyValuePair<int, RuneUnit> kvp in page.runeUnitMap)
        {
            UIRuneUnitItem item = null;
            runeItemMap.TryGetValue(kvp.Key, out item);
            if (item == null)
            {
                continue;
            }
            item.SetInfo(kvp.Value);
        }

        // The selection frame is hidden on every Init, but curSelectUnit keeps its last value.
        if (obj_selected.activeSelf)//回来,不再默认选第一个
        {
            obj_selected.SetActive(false);
        }
    }


    public void AddEvent(Action<RuneUnit> onSelect)
    {
        this.onSelect = onSelect;
    }

    void ClickRuntItem(UIRuneUnitItem item)
    {
        SelectItem(item);
        if (onSelect != null)
        {
            onSelect(item.unit);
        }
    }

    /// <summary>
    /// A null item hides the frame. A locked slot is ignored and keeps the previous selection.
    /// Otherwise the frame becomes a child of the slot, centred on its anchor and 10 larger each
    /// way than the box; for example, a 100×100 box gives a 110×110 frame.
    /// </summary>
    public void SelectItem(UIRuneUnitItem item)
    {
        if (item == null)
        {
            if (obj_selected.activeSelf)
            {
                obj_selected.SetActive(false);
            }
            return;
        }
        else if (!item.unit.isUnlock)
        {
            return;
        }

        if (!obj_selected.activeSelf)
        {
            obj_selected.SetActive(true);
        }

        curSelectUnit = item;
        //重设父节点位置

        obj_selected.transform.SetParent(curSelectUnit.transform);
        RectTransform rect = obj_selected.GetComponent<RectTransform>();
        rect.anchoredPosition = Vector2.zero;

        rect.sizeDelta = item.img_box.GetComponent<RectTransform>().sizeDelta + new Vector2(10, 10);
    }

    /// <summary>
    /// Shows the unlock level, such as "Lv.20", by copying the slot's anchored position onto the
    /// bubble.
    /// </summary>
    void OnLevelLimit(UIRuneUnitItem item)
    {
        setText("txt_levelLimit", "Lv." + item.unit.bean.unLockLevel);
        RectTransform rect = getGameobject("obj_leveLimit").GetComponent<RectTransform>();
        rect.anchoredPosition3D = item.GetComponent<RectTransform>().anchoredPosition3D;
        rect.gameObject.SetActive(true);
    }

    public void Show()
    {
        if (!mInterface.gameObject.activeSelf)
        {
            mInterface.gameObject.SetActive(true);
        }
    }

    public void Hide()
    {
        if (mInterface.gameObject.activeSelf)
        {
            mInterface.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns an empty string when no slot has that key.
    /// </summary>
    public string GetUnitActiveBg(int unitId)
    {
        UIRuneUnitItem item = null;
        runeItemMap.TryGetValue(unitId, out item);
        if (item == null)
        {
            return string.Empty;
        }
        return item.GetUnitActiveBg();
    }

    /// <summary>
    /// Any change to the shown page redraws the whole page through Init; changes to other pages are
    /// ignored.
    /// </summary>
    public void UpdateInfo(RunePage page, RuneUnit unit)
    {
        if (!page.Equals(this.page))
        {
            return;
        }
        Init(page.heroId);
    }

    public void UpdateRuneToUnit(RunePage page, RuneUnit unit)
    {
        ResetUnit(page, unit);
    }

    /// <summary>
    /// After redrawing the unloaded slot, redraws every still-locked slot that has an item, which
    /// can move the bubble. The bubble stays visible if any such slot exists and is hidden when
    /// none remains.
    /// </summary>
    public void UnloadRuneUnit(RunePage page, RuneUnit unit)
    {
        if (!ResetUnit(page, unit))
        {
            return;
        }

        bool isUnlockRest = true;
        foreach (KeyValuePair<int, RuneUnit> kvp in page.runeUnitMap)
        {
            if (!kvp.Value.isUnlock)
            {
                UIRuneUnitItem item = null;
                runeItemMap.TryGetValue(kvp.Key, out item);
                if (item == null)
                {
                    continue;
                }
                item.SetInfo(kvp.Value);
                isUnlockRest = false;
            }
        }

        getGameobject("obj_leveLimit").SetActive(!isUnlockRest);
    }

    /// <summary>
    /// Returns false when the page is not the shown one or no slot matches unit.bean.id, and true
    /// after redrawing the slot.
    /// </summary>
    bool ResetUnit(RunePage page, RuneUnit unit)
    {
        if (!page.Equals(this.page))
        {
            return false;
        }

        int key = unit.bean.id;
        UIRuneUnitItem item = null;
        runeItemMap.TryGetValue(key, out item);
        if (item == null)
        {
            return false;
        }
        item.SetInfo(unit);
        return true;
    }
}
