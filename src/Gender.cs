/// <summary>
/// Gender values, with UNKNOW as the default 0, then MALE 1 and FEMALE 2.
/// </summary>
public enum Gender
{
    UNKNOW,
    MALE,
    FEMALE
}
