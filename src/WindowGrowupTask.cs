/*
 * Hosts the growup task page: a row of level groups, the headline task of the chosen level and
 * that level's task list. onShow builds the groups and binds the shared TaskService grouwpLevel
 * property to refushLevelTask. Picking a level in a CellGrowupTask therefore redraws the headline
 * panel and the list. A task progress event redraws the panel and the list for the current level,
 * and a level-up rebuilds the groups so their reached sprites update.
 */
using System.Collections.Generic;

public class WindowGrowupTask : BaseUIChildWindow
{
    SampleContainer mContainerHorizon;
    UnityEngine.GameObject mCellGrowupTask;

    SampleContainer mContainerTaskCreat;
    UnityEngine.GameObject mCellLevelTask;

    UIGrowupTaskLevel UILevelTask;

    public WindowGrowupTask()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerHorizon = getComponent<SampleContainer>("ContainerHorizon");

        mCellGrowupTask = getGameobject("cellGrowupTask");

        UIInterface UILeveyTask = getComponent<UIInterface>("com_UILevelTask");

        UILevelTask = new UIGrowupTaskLevel(UILeveyTask);

        mContainerTaskCreat = getComponent<SampleContainer>("ContainerTaskCreat");

        mCellLevelTask = getGameobject("cellLevelTask");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerHorizon = null;
        mCellGrowupTask = null;
        mContainerTaskCreat = null;
        mCellLevelTask = null;
        UILevelTask = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        SingletonTemplate<GED>.Singleton.ED.addListener((int)L3_Task.C_TASK_PROGRESS_INFO , UILevelTask.Ged);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)L3_Task.C_TASK_PROGRESS_INFO, refushTaskList);

        SingletonTemplate<GED>.Singleton.ED.addListener((int)LevelEvent.C_Level_Up , initCell);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        SingletonTemplate<GED>.Singleton.ED.removeListener((int)L3_Task.C_TASK_PROGRESS_INFO, UILevelTask.Ged);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)L3_Task.C_TASK_PROGRESS_INFO, refushTaskList);

        SingletonTemplate<GED>.Singleton.ED.removeListener((int)LevelEvent.C_Level_Up, initCell);
    }

    protected override void onShow()
    {
        base.onShow();

        initCell();

        // refushLevelTask runs each time grouwpLevel changes after it is bound.
        this.bindProperty(SingletonTemplate<TaskService>.Singleton.grouwpLevel, refushLevelTask);
    }

    void refushLevelTask(int level)
    {
        UILevelTask.Init(level);

        creatTaskList(level);
    }

    /// <summary>
    /// The optional event argument lets this run both as the level-up handler and directly from
    /// onShow.
    /// </summary>
    void initCell(BaseEvent e = null)
    {
        List<SampleCell> cellList = new List<SampleCell>();

        int level = BeanFactory.getGlobalBean(Global.C_GROWUP_LEVER_MAX).t_int_param;

        // Groups hold five levels each, so a maximum that isn't a multiple of 5 shows no groups at
        // all.
        if (level % 5 != 0)
        {
            mCellGrowupTask.SetActive(false);
            return;
        }

        // Example: a maximum of 20 gives four groups: 1 to 5, 6 to 10, 11 to 15 and 16 to 20.
        for (int cycleCount = 0; cycleCount < level / 5; ++cycleCount)
        {
            int maxLvl = (cycleCount * 5) + 5;
            int minLvl = cycleCount * 5;
            List<int> myList = new List<int>();
            for (int i = minLvl + 1; i <= maxLvl; i++)
            {
                if (i == 0) continue;
                myList.Add(i);
            }

            SampleCell cell = SampleCell.create<CellGrowupTask>(mCellGrowupTask, this, null, myList);

            cellList.Add(cell);
        }
        // The template is hidden after cloning so only the built cells appear.
        mCellGrowupTask.SetActive(false);

        mContainerHorizon.setDatas(cellList);
        mContainerHorizon.display();
    }

    private void creatTaskList(int level)
    {
        GrowupTask task = SingletonTemplate<TaskSystem>.Singleton.GetTask<GrowupTask>(TaskType.Growup);
        List<TaskDataItem> tasks = task.GetTasksList(level);

        List<SampleCell> cellList = new List<SampleCell>();
        foreach (TaskDataItem t in tasks)
        {
            SampleCell cell = SampleCell.create<CellLevelTask>(mCellLevelTask, this, null, t);

            cellList.Add(cell);
        }
        mCellLevelTask.SetActive(false);

        mContainerTaskCreat.setDatas(cellList);
        mContainerTaskCreat.display();
    }

    private void refushTaskList(BaseEvent e)
    {
        // Uses the level that is chosen now, since the progress event doesn't carry one.
        creatTaskList(SingletonTemplate<TaskService>.Singleton.grouwpLevel.getProperty());
    }
}
