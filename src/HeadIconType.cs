/// <summary>
/// Head picture source: a portrait from the table, or a picture at a web address.
/// </summary>
public enum HeadIconType
{
    PresetIcon = 0,
    PlatformWebUrl = 1,
}
