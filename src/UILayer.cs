/// <summary>
/// UI layers with Invalid at -1, so HUD is 0 and Hold is 8.
/// </summary>
public enum UILayer
{
    Invalid = -1,
    HUD,
    FixedTitle,
    Web,
    Popup,
    Notice,
    Loading,
    Effect,
    Guide,
    Hold
}
