using UnityEngine;

/// <summary>
/// Debug lines, logged.
/// </summary>
public static class UIDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
