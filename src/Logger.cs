using System.IO;
using UnityEngine;

/// <summary>
/// Game log levels over the Unity log; log2File appends to log.txt under the persistent data path.
/// </summary>
public class Logger
{
    private static readonly object mFileLock = new object();

    public static void err(string message)
    {
        Debug.LogError(message);
    }

    public static void wrn(string message)
    {
        Debug.LogWarning(message);
    }

    public static void dbg(string message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// A config table has no row for what was asked.
    /// </summary>
    public static void ExcelErr(string message)
    {
        Debug.LogError("[Excel] " + message);
    }

    /// <summary>
    /// Callable from any thread; threadId tags the line.
    /// </summary>
    public static void log2File(string message, int threadId)
    {
        lock (mFileLock)
        {
            File.AppendAllText(Application.persistentDataPath + "/log.txt", "[" + threadId + "] " + message + "\n");
        }
    }
}
