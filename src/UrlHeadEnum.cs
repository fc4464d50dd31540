/// <summary>
/// Head picture source: list is a portrait from the t_head_portrait table.
/// </summary>
public enum UrlHeadEnum
{
    list = 0,
}
