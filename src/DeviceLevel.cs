/// <summary>
/// Device tiers in order: WhiteList 0, Normal 1 and BlackList 2.
/// </summary>
public enum DeviceLevel
{
    WhiteList,
    Normal,
    BlackList
}
