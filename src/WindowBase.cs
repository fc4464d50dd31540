/// <summary>
/// Keys of the table a window scene is opened with.
/// </summary>
public static class WindowBase
{
    /// <summary>The window to open, read by the UIScene state as "ui".</summary>
    public const string UINAME = "ui";
}
