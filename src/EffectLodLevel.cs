/// <summary>
/// Two effect detail levels, Low as 0 and High as 1.
/// </summary>
public enum EffectLodLevel
{
    Low,
    High
}
