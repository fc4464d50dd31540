/// <summary>
/// Layout anchors: Right 0, Left 1, Top 2, Bottom 3 and Center 4.
/// </summary>
public enum UILayout
{
    Right,
    Left,
    Top,
    Bottom,
    Center
}
