/// <summary>
/// Activity tasks are tasks, so they refresh on the task progress event.
/// </summary>
public enum AllEventType
{
    refreshActivity = (int)L3_Task.C_TASK_PROGRESS_INFO,
}
