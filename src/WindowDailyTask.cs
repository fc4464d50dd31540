/*
 * Hosts the daily task page: today's points, the list of daily tasks, and two sub-panels for the
 * daily and weekly boxes. cacheComponents builds the sub-panels, and addListeners subscribes the
 * window and both panels to the task progress event. Each progress update therefore redraws all
 * three parts. onShow fetches DailyTask before the first draw, because initWindow and
 * creatTaskList read it.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowDailyTask : BaseUIChildWindow
{
    Text mTxtTodayPoint;
    SampleContainer mContainerVertical;
    GameObject mCellDailyTask;

    DailyTask task;

    UITodayPointBox UITodayBox;
    UIWeekPointBox UIWeekBox;   

    public WindowDailyTask()
    {

    }

    protected override void cacheComponents()
    {
        base.cacheComponents();

        mTxtTodayPoint = getComponent<Text>("txtTodayPoint");

        // The two sub-panels wrap child UIInterface objects found by name.
        UIInterface ins = getComponent<UIInterface>("com_TodayPointBox");

        mContainerVertical = getComponent<SampleContainer>("ContainerVertical");

        mCellDailyTask = getGameobject("cellDailyTask");

        UIInterface ins1 = getComponent<UIInterface>("com_WeekPointBox");

        UITodayBox = new UITodayPointBox(ins, this);

        UIWeekBox = new UIWeekPointBox(ins1, this);
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mTxtTodayPoint = null;

        mContainerVertical = null;

        mCellDailyTask = null;

        UITodayBox = null;

        UIWeekBox = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        // These lines use the sub-panels, so cacheComponents must run before addListeners.
        SingletonTemplate<GED>.Singleton.ED.addListener((int)L3_Task.C_TASK_PROGRESS_INFO, initWindow);

        SingletonTemplate<GED>.Singleton.ED.addListener((int)L3_Task.C_TASK_PROGRESS_INFO, UITodayBox.initUi);

        SingletonTemplate<GED>.Singleton.ED.addListener((int)L3_Task.C_TASK_PROGRESS_INFO, UIWeekBox.initUi);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        // Delegates made from the same method and target compare equal, so these calls remove what
        // addListeners added.
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)L3_Task.C_TASK_PROGRESS_INFO, initWindow);

        SingletonTemplate<GED>.Singleton.ED.removeListener((int)L3_Task.C_TASK_PROGRESS_INFO, UITodayBox.initUi);

        SingletonTemplate<GED>.Singleton.ED.removeListener((int)L3_Task.C_TASK_PROGRESS_INFO, UIWeekBox.initUi);
    }

    protected override void onShow()
    {
        base.onShow();

        task = SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily);

        // Each panel's Init draws it once; later redraws come from the progress event.
        initWindow(null);
        UITodayBox.Init(null);
        UIWeekBox.Init(null);
    }

    void initWindow(BaseEvent e)
    {
        List<TaskDataItem> todayList = task.GetDailyBoxList();

        // The points are read from the last daily box, which has the highest threshold. The label
        // keeps its old text when there are no boxes.
        if (todayList.Count != 0)
        {
            TaskDataItem itemToday = todayList[todayList.Count - 1];
            int today = itemToday.progress;

            setText(mTxtTodayPoint, today.ToString());
        }

        creatTaskList();
    }

    private void creatTaskList()
    {
        List<TaskDataItem> tasksList = task.GetTasksList();

        // Sorts the list that DailyTask holds, so its order changes for every other reader as
        // well.
        tasksList.Sort(SingletonTemplate<TaskSystem>.Singleton.sortList);

        List<SampleCell> cellList = new List<SampleCell>();
        foreach (TaskDataItem t in tasksList)
        {
            SampleCell cell = SampleCell.create<CellDailyTask>(mCellDailyTask, this, null, t);

            cellList.Add(cell);
        }
        // The template only serves as the source for the cells and is hidden once they are built.
        mCellDailyTask.SetActive(false);

        mContainerVertical.setDatas(cellList);
        mContainerVertical.display();
    }
}
