/*
 * Fills a vertical container with the fight items from BagService, preceded by an empty "no item"
 * cell. It keeps at most one cell highlighted and reports the chosen item's model id to the ready
 * screen window.
 */
using System.Collections.Generic;
using Data;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class MacthFightItemList : UIInterfaceItem
{
    XProperty<MacthFightItem> onSelect;

    MacthFightItem currentItem;

    WindowReadyScreen window;

    public MacthFightItemList(UIInterface ins, BaseUIWindow window) : base(ins, window)
    {
        this.onSelect = new XProperty<MacthFightItem>();
        onSelect.addListener(OnSelectItem);
        this.window = window as WindowReadyScreen;
    }

    public override void Init(object param)
    {
        List<BagItem> items = SingletonTemplate<BagService>.Singleton.getFightItem();
        // The leading null becomes the empty slot at the top of the list.
        items.Insert(0, null);

        List<SampleCell> l = new List<SampleCell>();
        var go = getGameobject("cel_item");

        foreach (var v in items)
        {
            // Every cell receives the same onSelect property, and that is how clicks reach
            // OnSelectItem.
            SampleCell cell = SampleCell.create<MacthFightItem>(go, baseWindow, null, v, onSelect);
            l.Add(cell);
        }

        SampleVerticalContainer container = this.getComponent<SampleVerticalContainer>();

        container.setDatas(l);
        container.display();
    }

    void OnSelectItem(MacthFightItem item)
    {
        // The previous cell is unhighlighted before the new one is marked, so only one highlight
        // shows.
        if (currentItem != null)
            currentItem.UnSelect();

        item.Select();
        currentItem = item;
        // The empty slot reports 0. For example, clicking the top null cell calls
        // SetSelfItemInfo(0).
        int modelId = 0;

        if (item.item != null)
        {
            modelId = item.item.modelId;
        }

        window.SetSelfItemInfo(modelId);
    }
}
