/*
 * Shows the daily activity boxes in a horizontal container and a slider for today's activity.
 * initUi makes one CellTodayBox per daily box from DailyTask, using a hidden template object. It
 * then sets the slider from the last box, which has the highest threshold because DailyTask sorts
 * the boxes.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITodayPointBox : UIInterfaceItem
{
    SampleContainer mContainerHorizon;
    GameObject mCellTodayBox;
    Slider slider;

    DailyTask dailyTask;

    public UITodayPointBox(UIInterface ins, BaseWindow window) : base(ins, window)
    {

    }

    public override void Init(object param)
    {
        base.Init(param);

        mContainerHorizon = getComponent<SampleContainer>("com_ContainerHorizon");
        mCellTodayBox = getGameobject("cellTodayBox");
        slider = getComponent<Slider>("com_slider");
        dailyTask = SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily);

        initUi(null);
    }

    public void initUi(BaseEvent e)
    {
        List<TaskDataItem> datas = dailyTask.GetDailyBoxList();

        List<SampleCell> cellDatas = new List<SampleCell>();

        foreach (TaskDataItem data in datas)
        {
            SampleCell cell = SampleCell.create<CellTodayBox>(mCellTodayBox, baseWindow ,null ,data);

            cellDatas.Add(cell);
        }

        // The template object is used only to clone the cells, so it is hidden after they are
        // built.
        mCellTodayBox.SetActive(false);

        mContainerHorizon.setDatas(cellDatas);
        mContainerHorizon.display();

        updateSlider(e);
    }

    private void updateSlider(BaseEvent e)
    {
        List<TaskDataItem> datas = dailyTask.GetDailyBoxList();

        // Needs at least one daily box; an empty list makes this index throw.
        TaskDataItem taskItem = datas[datas.Count - 1];

        int total = taskItem.allProgress;
        int now = taskItem.progress;

        // The float cast avoids integer division. Example: progress 40 of 100 gives 0.4. If
        // allProgress is 0, the division gives NaN or infinity instead of throwing.
        float val = (float)now / total;
        slider.value = val;
    }
}
