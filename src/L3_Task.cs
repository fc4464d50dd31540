/// <summary>
/// Task events; C_TASK_PROGRESS_INFO is the one TaskSystem dispatches with a task id.
/// </summary>
public enum L3_Task
{
    C_TASK_PROGRESS_INFO = (int)EventId.TaskSysEventId + 1,
}
