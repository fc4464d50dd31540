/*
 * Shows the weekly activity boxes and the week's total points. initUi fetches DailyTask, shows the
 * progress of the last week box as the total and builds one CellWeekBox per box from a hidden
 * template.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class UIWeekPointBox : UIInterfaceItem
{
    private GameObject cellWeekBox;
    private SampleContainer containerHorizon;
    private Text txtWeekPoint;

    DailyTask dailyTask;

    public UIWeekPointBox(UIInterface ins, BaseWindow window) : base(ins, window)
    {

    }

    public override void Init(object param)
    {
        base.Init(param);
        // The template is looked up by index 2 rather than by name.
        cellWeekBox = getGameobject(2);
        containerHorizon = getComponent<SampleContainer>("ContainerHorizon");
        txtWeekPoint = getComponent<Text>("txtActAllPoint");

        initUi(null);
    }

    public void initUi(BaseEvent e)
    {
        dailyTask = SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily);

        List<TaskDataItem> datas = dailyTask.GetWeekBoxList();

        // DailyTask sorts the boxes by threshold, so the last one carries the week's total; an
        // empty list makes this index throw.
        TaskDataItem taskitem = datas[datas.Count - 1];

        txtWeekPoint.text = taskitem.progress.ToString();

        List<SampleCell> cellDatas = new List<SampleCell>();

        foreach (TaskDataItem data in datas)
        {
            SampleCell cell = SampleCell.create<CellWeekBox>(cellWeekBox, baseWindow, null, data);

            cellDatas.Add(cell);
        }

        cellWeekBox.SetActive(false);

        containerHorizon.setDatas(cellDatas);
        containerHorizon.display();
    }
}
