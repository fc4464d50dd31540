/*
 * Groups the growup tasks, bean type 1, by the level they open at. The constructor creates an
 * empty list for each level from 1 to the global maximum and files each bean's item under its
 * t_open_level. It also indexes every item by id for InitTask and UpdateTask. GetTasksList returns
 * a level's ordinary tasks, and GetSingleTaskTag returns that level's single headline task
 * (t_showType 3).
 */
using System.Collections.Generic;
using Data.Beans;

public class GrowupTask : ITask
{
    //key = level
    Dictionary<int, List<TaskDataItem>> taskMap;

    Dictionary<int, TaskDataItem> allTask;

    public GrowupTask() : base()
    {
        // Example: a maximum of 20 gives keys 1 to 20.
        int level = BeanFactory.getGlobalBean(Global.C_GROWUP_LEVER_MAX).t_int_param;
        taskMap = new Dictionary<int, List<TaskDataItem>>();
        allTask = new Dictionary<int, TaskDataItem>();

        for (int i = 0; i < level; i++)
        {
            taskMap.Add(i + 1, new List<TaskDataItem>());
        }

        List<Data.Beans.t_taskBean> beans = BeanFactory.getTaskBeans(1);
        foreach (Data.Beans.t_taskBean bean in beans)
        {

            TaskDataItem item = new TaskDataItem(bean,0 ,0 ,false);

            // A bean whose t_open_level is outside 1 to the maximum makes the indexer throw
            // KeyNotFoundException.
            taskMap[bean.t_open_level].Add(item);

            allTask.Add(bean.t_id, item);
        }
    }

    public void RemoveTask(int id)
    {
    }

    public void InitTask(int id , int progress , int allPro, bool rec)
    {
        TaskDataItem item = null;
        allTask.TryGetValue(id, out item);
        if (item == null)
            return;

        item.Init(progress,allPro,rec);
    }

    public void UpdateTask(int id, int progress, int allPro , bool rec)
    {
        TaskDataItem item = null;
        allTask.TryGetValue(id, out item);
        if (item == null)
            return;

        item.UpdateTask(progress , allPro, rec);
    }

    /// <summary>
    /// Builds a new list on each call, leaving out t_showType 3, so callers can change it freely.
    /// An unknown level gives an empty list.
    /// </summary>
    public List<TaskDataItem> GetTasksList(int level)
    {
        List<TaskDataItem> tasks = new List<TaskDataItem>();

        if (!taskMap.ContainsKey(level))
        {
            return tasks;
        }

        List<TaskDataItem> listItem = taskMap[level];

        foreach(TaskDataItem item in listItem)
        {
            if(item.bean.t_showType != 3)
            {
                tasks.Add(item);
            }
        }

        return tasks;
    }

    /// <summary>
    /// Returns the first t_showType 3 task of the level, or null if there is none or the level is
    /// unknown.
    /// </summary>
    public TaskDataItem GetSingleTaskTag(int level)
    {
        if (!taskMap.ContainsKey(level))
        {
            return null;
        }

        List<TaskDataItem> listItem = taskMap[level];

        foreach (TaskDataItem item in listItem)
        {
            if (item.bean.t_showType == 3)
            {
                return item;
            }
        }

        return null;
    }

    public Dictionary<int, TaskDataItem> getAllGrowupTask()
    {
        return allTask;
    }
}
