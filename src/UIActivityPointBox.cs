/*
 * Builds the horizontal strip of point boxes from ActivityTask's sorted box list, and hides the
 * whole interface when there are none. initUi serves both as the first fill from Init and as the
 * refreshActivity handler that WindowActivityTask registers.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIActivityPointBox : UIInterfaceItem
{
    private GameObject cellActBox;
    private SampleContainer containerHorizon;
    public UIActivityPointBox(UIInterface ins, BaseWindow window) : base(ins, window) { }

    
    public override void Init(object param)
    {
        base.Init(param);
        cellActBox = getGameobject("cellActBox");
        containerHorizon = getComponent<SampleContainer>("ContainerHorizon");
        initUi(null);
    }
    public void initUi(BaseEvent e)
    {
        ActivityTask task = SingletonTemplate<TaskSystem>.Singleton.GetTask<ActivityTask>(TaskType.Activity);
        List<TaskDataItem> items = task.GetTaskBox();
        if(items.Count == 0)
        {
            mInterface.gameObject.SetActive(false);
            return;
        }
        // The box list is ascending by threshold, so the last item is the highest-threshold box,
        // and its progress is shown as the total points.
        TaskDataItem last = items[items.Count - 1];
        setText("txtActAllPoint", last.progress.ToString());
        List<SampleCell> cells = new List<SampleCell>();
        foreach(var item in items)
        {
            // Cells are CellWeekBox instances built from the cellActBox template, which is hidden
            // afterwards.
            var cell = SampleCell.create<CellWeekBox>(cellActBox, baseWindow, null, item);
            cells.Add(cell);
        }
        cellActBox.SetActive(false);
        containerHorizon.setDatas(cells);
        containerHorizon.display();
    }
}
