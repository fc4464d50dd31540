/// <summary>
/// Outcomes of IPC initialization: Successful 0, TargetNotSupported 1 and Fail 2.
/// </summary>
public enum IPCInitResult
{
    Successful,
    TargetNotSupported,
    Fail
}
