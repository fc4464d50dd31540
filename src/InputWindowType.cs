/// <summary>
/// Input window modes: Normal 0, ChangeName 1 and ChangeSign 2.
/// </summary>
public enum InputWindowType
{
    Normal,
    ChangeName,
    ChangeSign
}
