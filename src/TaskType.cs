/// <summary>
/// Task categories numbered from 1, from Growup at 1 to NewUser at 4.
/// </summary>
public enum TaskType
{
    Growup = 1,
    Daily,
    Activity,
    NewUser
}
