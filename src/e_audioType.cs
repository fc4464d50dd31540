/// <summary>
/// Sound ids of the box windows.
/// </summary>
public enum e_audioType
{
    UIStartOpenBox = 2057,
    UIOpenBoxSuccess = 2058,
    UIBoxOpenAswoff = 2059,
}
