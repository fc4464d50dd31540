/*
 * Holds the daily tasks, the daily activity boxes and the weekly activity boxes, built from task
 * beans of type 2. The constructor makes one TaskDataItem per bean with zero progress and indexes
 * it by id. Each item is also put into one list by t_showType. InitTask and UpdateTask change
 * those same items by id, so every list sees the server's progress. The UI reads the lists through
 * the getters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Data.Beans;

public class DailyTask : ITask
{
    Dictionary<int, TaskDataItem> taskMap;

    List<TaskDataItem> tasksList;

    List<TaskDataItem> dailyBoxList;

    List<TaskDataItem> weekBoxList;
    public DailyTask()
    {
        taskMap = new Dictionary<int, TaskDataItem>();

        tasksList = new List<TaskDataItem>();

        dailyBoxList = new List<TaskDataItem>();

        weekBoxList = new List<TaskDataItem>();

        List<Data.Beans.t_taskBean> beans = BeanFactory.getTaskBeans(2);
        for (int i = 0; i < beans.Count; i++)
        {
            Data.Beans.t_taskBean bean = beans[i];

            TaskDataItem item = new TaskDataItem(bean, 0 , 0 , false);

            // Each bean must have a distinct t_id; Dictionary.Add throws on a duplicate.
            taskMap.Add(bean.t_id, item);

            // A t_showType other than 0, 1 or 2 stays only in the id map and is in none of the
            // lists.
            switch (bean.t_showType)
            {
                case 0:
                    tasksList.Add(item);
                    break;

                case 1:
                    dailyBoxList.Add(item);
                    break;

                case 2:
                    weekBoxList.Add(item);
                    break;
            }
        }

        // Sorting the boxes by threshold ascending puts the highest threshold last.
        // WindowDailyTask, UITodayPointBox and UIWeekPointBox read their point totals from that
        // last box.
        dailyBoxList.Sort(
            (TaskDataItem i1, TaskDataItem i2) =>
            {
                return i1.bean.t_finish_param_1.CompareTo(i2.bean.t_finish_param_1);
            }
            );

        weekBoxList.Sort(
            (TaskDataItem i1, TaskDataItem i2) =>
            {
                return i1.bean.t_finish_param_1.CompareTo(i2.bean.t_finish_param_1);
            }
            );
    }

    public void RemoveTask(int id)
    {
    }

    public void InitTask(int id , int progress , int allPro, bool rec)
    {

        TaskDataItem item = null;
        
        // Ids that are not daily tasks are ignored.
        taskMap.TryGetValue(id, out item);
        if (item == null)
            return;

        item.Init(progress , allPro, rec);
    }

    public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        TaskDataItem item = null;
        
        taskMap.TryGetValue(id, out item);
        if (item == null)
            return;

        item.UpdateTask(progress , allPro, rec);
    }


    /// <summary>
    /// Returns the live list, not a copy; WindowDailyTask sorts it in place.
    /// </summary>
    public List<TaskDataItem> GetTasksList()
    {
        return tasksList;
    }

    public List<TaskDataItem> GetDailyBoxList()
    {
        return dailyBoxList;
    }
    public List<TaskDataItem> GetWeekBoxList()
    {
        return weekBoxList;
    }

    public Dictionary<int, TaskDataItem> GetDailyTask()
    {
        return taskMap;
    }
}
