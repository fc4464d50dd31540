using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Debug lines kept for WindowDebug to show, as well as logged.
/// </summary>
public static class UIDebug
{
    private const int MaxLines = 50;
    private static readonly List<string> mLines = new List<string>();

    public static void Log(string message)
    {
        Debug.Log(message);
        mLines.Add(message);
        if (mLines.Count > MaxLines)
        {
            mLines.RemoveAt(0);
        }
    }

    public static string GetText()
    {
        return string.Join("\n", mLines.ToArray());
    }

    public static void Clear()
    {
        mLines.Clear();
    }
}
