/// <summary>
/// Task event ids, where UpdateTask and AddTask follow Start by one and two.
/// </summary>
public enum TaskSysEventId
{
    Start = 0x30d40,
    UpdateTask,
    AddTask
}
