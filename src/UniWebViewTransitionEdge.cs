/// <summary>
/// Web view transition edges, from None at 0 to Right at 4.
/// </summary>
public enum UniWebViewTransitionEdge
{
    None,
    Top,
    Left,
    Bottom,
    Right
}
