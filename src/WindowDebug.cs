/// <summary>
/// The debug window that WindowManager registers.
/// </summary>
public class WindowDebug : BaseUIWindow
{
}
