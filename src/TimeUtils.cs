using System;

/// <summary>
/// Time in milliseconds since 1970-01-01 UTC (the server's clock form), and display helpers.
/// </summary>
public class TimeUtils
{
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private static long mServerOffset;

    private static long localMilliseconds()
    {
        return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
    }

    /// <summary>
    /// The server's clock: setting it records how far it is from this machine's clock.
    /// </summary>
    public static long curServiceMilliSeconds
    {
        get { return localMilliseconds() + mServerOffset; }
        set { mServerOffset = value - localMilliseconds(); }
    }

    /// <summary>
    /// Now, by the server's clock when server is true, else by this machine's clock.
    /// </summary>
    public static long currentMilliseconds(bool server = true)
    {
        return server ? curServiceMilliSeconds : localMilliseconds();
    }

    public static DateTime javaTimeToCSharpTime(long milliseconds)
    {
        return Epoch.AddMilliseconds(milliseconds).ToLocalTime();
    }

    /// <summary>
    /// The local date and time of a server time stamp.
    /// </summary>
    public static DateTime OnePointTime(long milliseconds)
    {
        return javaTimeToCSharpTime(milliseconds);
    }

    /// <summary>
    /// Whole calendar days from the time stamp's date to today, 0 for today.
    /// </summary>
    public static int MinToDayAgo(long milliseconds)
    {
        return (int)(javaTimeToCSharpTime(currentMilliseconds()).Date - javaTimeToCSharpTime(milliseconds).Date).TotalDays;
    }

    /// <summary>
    /// The two largest units of a duration, e.g. 1天2小时, 3小时5分, 4分9秒.
    /// </summary>
    public static string SecondsToDayString_Tow(int seconds)
    {
        int day = seconds / 86400;
        int hour = seconds % 86400 / 3600;
        int min = seconds % 3600 / 60;
        int sec = seconds % 60;
        if (day > 0)
        {
            return day + "天" + hour + "小时";
        }
        if (hour > 0)
        {
            return hour + "小时" + min + "分";
        }
        return min + "分" + sec + "秒";
    }
}
