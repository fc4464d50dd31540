/*
 * Keeps the new-user tasks, which are created only when the server first reports them, not from
 * all beans in advance. The first InitTask for an id creates the item and adds it to the list in
 * arrival order. UpdateTask then changes that item.
 */
using System.Collections.Generic;
using Data.Beans;

public class NewUserTask : ITask
{
    private Dictionary<int, TaskDataItem> taskMap;

    private List<TaskDataItem> tasks;

    public NewUserTask() : base()
    {
        taskMap = new Dictionary<int, TaskDataItem>();
        

        tasks = new List<TaskDataItem>();
    }

    public void RemoveTask(int id)
    {
    }

    public void InitTask(int id , int progress , int allPro , bool rec)
    {
        // Later InitTask calls for an id already known are ignored, so the first reported progress
        // stays until UpdateTask changes it.
        if (taskMap.ContainsKey(id) == true)
            return;

        t_taskBean bean = BeanFactory.getTaskBean(id);
        // Ids with no task bean are dropped.
        if (bean == null)
            return;

        TaskDataItem item = new TaskDataItem(bean,progress,allPro,rec);

        taskMap.Add(id, item);
        tasks.Add(item);
    }

    public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        TaskDataItem item = null;
        
        taskMap.TryGetValue(id, out item);
        // Updates for tasks that InitTask never registered are ignored.
        if (item == null)
            return;

        item.UpdateTask(progress , allPro, rec);
    }

    public List<TaskDataItem> GetTasks()
    {
        return tasks;
    }
}
