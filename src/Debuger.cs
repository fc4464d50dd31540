using System.IO;
using UnityEngine;

/// <summary>
/// Switchable debug log: messages go to the Unity log while Enabled, and system log messages are
/// kept in debuger.log under the persistent data path.
/// </summary>
public class Debuger
{
    public static bool Enabled = false;
    private static readonly object mFileLock = new object();

    public static void Log(string message)
    {
        if (Enabled)
        {
            Debug.Log(message);
        }
    }

    public static void Log(string tag, string message)
    {
        if (Enabled)
        {
            Debug.Log("[" + tag + "] " + message);
        }
    }

    public static void OnSystemLog(string logString, string stackTrace, LogType type)
    {
        if (!Enabled)
        {
            return;
        }
        lock (mFileLock)
        {
            File.AppendAllText(Application.persistentDataPath + "/debuger.log", type + ": " + logString + "\n" + stackTrace + "\n");
        }
    }
}
