/// <summary>
/// Rune event ids, with five consecutive values counting up right after Start.
/// </summary>
public enum RuneSysEventId
{
    Start = 0x493e0,
    UpdateBagItem,
    AddRuneToPage,
    RemoveRuneToPage,
    UpdateRuneToPage,
    UnlockRuneUnit
}
