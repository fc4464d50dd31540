/// <summary>
/// Buff kinds numbered 0 to 7 in order, with CreatObj set apart at 100.
/// </summary>
public enum BuffType
{
    Normal,
    Action,
    BuffEffect,
    Chaos,
    HideMe,
    ThroughPopo,
    ThroughAll,
    GoldBody,
    CreatObj = 100
}
