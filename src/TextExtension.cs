using UnityEngine;

public static class TextExtension
{
    /// <summary>
    /// 条件着色
    /// </summary>
    /// <param name="str"></param>
    /// <param name="flag"></param>
    /// <returns></returns>
    public static string withColor(this string str, string color = "white", bool flag = true)
    {
        if (flag)
        {
            // Unity rich-text tag. color takes a name or hex such as "#ff0000". With flag false
            // the string comes back unchanged.
            return "<color=" + color + ">" + str + "</color>";
        }
        else
        {
            return str;
        }
    }

    /// <summary>
    /// 条件着尺寸
    /// </summary>
    /// <param name="str"></param>
    /// <param name="flag"></param>
    /// <returns></returns>
    public static string withSize(this string str, int size = 22, bool flag = true)
    {
        if (flag)
        {
            // Example: withSize("A", 30) gives "<size=30>A</size>".
            return "<size=" + size + ">" + str + "</size>";
        }
        else
        {
            return str;
        }
    }
}
