/*
 * Shows the player's boxes as a horizontal list of UITimeBoxListItem cells, one per TimeBoxItem
 * from TimeBoxData. Adding or removing a box rebuilds the whole list, while a count change
 * refreshes only the matching cell found through cellMap.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;
using Data.Beans;

public class UITimeBoxList : UIInterfaceItem
{
    private Dictionary<int, SampleCell> cellMap;
    private SampleHorizonContainer com_boxList;

    public UITimeBoxList(UIInterface ins, BaseWindow window)
        : base(ins, window)
    {        
        CreateList();
    }

    private void CreateList()
    {
        GameObject go_itemCell = getGameobject("cel_box");
        List<SampleCell> cellList = new List<SampleCell>();
        // cellMap is replaced on each rebuild, so it only holds cells of the current list.
        cellMap = new Dictionary<int, SampleCell>();

        List<TimeBoxItem> items = SingletonTemplate<TimeBoxData>.Singleton.GetBoxItem();
        foreach (TimeBoxItem item in items)
        {
            SampleCell cell = SampleCell.create<UITimeBoxListItem>(go_itemCell, baseWindow, null, item);
            cellList.Add(cell);
            cellMap.Add(item.id, cell);
        }

        com_boxList = getComponent<SampleHorizonContainer>("com_heroList");
        com_boxList.setDatas(cellList);
        com_boxList.display();
    }

    public void RemoveBox(TimeBoxItem box)
    {
        CreateList();
    }

    public void AddBox(TimeBoxItem box)
    {
        CreateList();
    }

    public void UpdateBox(TimeBoxItem box)
    {
        SampleCell currentCell = null;
        // Boxes without a cell are ignored.
        if (!cellMap.TryGetValue(box.id, out currentCell))
        {
            return;
        }

        UITimeBoxListItem item = currentCell.GetCellUI<UITimeBoxListItem>();
        item.UpdateItem();
    }
}
