/*
 * Keeps the activity tasks built from server progress, keyed by id in one map and split into two
 * lists: beans with show type 4 go to the box list, and every other bean goes to the plain task
 * list. InitTask fills these once per id, UpdateTask changes the stored item in place, and the
 * getters hand out the live collections rather than copies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityTask : ITask
{
    //任务数据的映射
    private Dictionary<int, TaskDataItem> taskMap;
    //任务列表
    private List<TaskDataItem> taskList;
    private List<TaskDataItem> taskBoxList;
    private bool isSortBox;

    public ActivityTask()
    {
        taskMap = new Dictionary<int, TaskDataItem>();
        taskList = new List<TaskDataItem>();
        taskBoxList = new List<TaskDataItem>();
    }

	public void RemoveTask(int id){}
    /// <summary>
    /// A repeated id, or an id with no task bean, is dropped without error, so the first call for
    /// an id fixes which list the item lives in.
    /// </summary>
    public void InitTask(int id, int progress, int allPro,bool rec)
    {
        if(taskMap.ContainsKey(id))
        {
            return;
        }
        //查找任务bean
        Data.Beans.t_taskBean bean = BeanFactory.getTaskBean(id);
        if (bean == null)
        {
            return;
        }
        TaskDataItem item = new TaskDataItem(bean, progress, allPro,rec);
        taskMap.Add(id, item);
        if (bean.t_showType == 4)
        {
            taskBoxList.Add(item);
        }
        else
        {
            taskList.Add(item);
        }
    }

    public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        TaskDataItem item = null;
        // TryGetValue leaves item null for an id that was never initialised, so such updates are
        // ignored.
        taskMap.TryGetValue(id, out item);
        if(item == null)
        {
            return;
        }
        item.UpdateTask(progress, allPro,rec);
    }

    /// <summary>
    /// Callers receive the stored list itself, so sorting it elsewhere reorders it here too.
    /// </summary>
    public List<TaskDataItem> GetTasksList()
    {
        return taskList;
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <returns></returns>
    public List<TaskDataItem> GetTaskBox()
    {
        // Sorts by t_finish_param_1 ascending on the first call only, e.g. thresholds 60, 20, 100
        // become 20, 60, 100; isSortBox is never cleared, so boxes added afterwards stay at the
        // end.
        if (!isSortBox)
        {
            taskBoxList.Sort((i1, i2) =>
            {
                return i1.bean.t_finish_param_1.CompareTo(i2.bean.t_finish_param_1);
            });
            isSortBox = true;
        }
        return taskBoxList;
    }

    public Dictionary<int, TaskDataItem> getActivityTask()
    {
        return taskMap;
    }
}
