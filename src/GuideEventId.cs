/// <summary>
/// Guide event ids, given as three consecutive hex values that begin at StartId.
/// </summary>
public enum GuideEventId
{
    StartId = 0x13880,
    FinishedStep = 0x13881,
    Hide = 0x13882
}
