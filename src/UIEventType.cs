/// <summary>
/// UI event kinds, from OnClick at 0 to OnUpdateSelect at 6.
/// </summary>
public enum UIEventType
{
    OnClick,
    OnDown,
    OnEnter,
    OnExit,
    OnUp,
    OnSelect,
    OnUpdateSelect
}
