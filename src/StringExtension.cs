/*
 * Extension methods that turn delimited config strings into string, int, float, list and
 * two-dimensional arrays, plus helpers for Unity UI Text: rich-text emoji quad tags, vertical text
 * and pixel measurement. The parsers differ on empty input: split and splitStringToIntList return
 * null, toIntArray returns an empty array, and splitToIntArray and splitToFloatArray return a
 * three-element array of zeros. Parse failures leave 0 in the TryParse-based methods but throw in
 * splitStringToIntList.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;
using UnityEngine.UI;

// <summary>
/// 字符串中含有特殊符号的匹配正则
// 如 姓名*年龄*性别 截取 姓名,年龄,性别,可传入自定义字符
/// </summary>
public static class StringExtension
{
    public static string[] split(this string src, char sign = ';')
    {
        if (string.IsNullOrEmpty(src))
        {
            return null;
        }
        string[] words = src.Split(sign);
        return words;
    }

    public static int[] splitToIntArray(this string src, char sign = ';')
    {
        int[] intArray;
        if (string.IsNullOrEmpty(src))
        {
            // Empty input gives three zeros, not an empty array.
            intArray = new int[3];
        }
        else
        {
            string[] splitArray = src.Split(sign);
            intArray = new int[splitArray.Length];
            for (int i = 0; i < splitArray.Length; i++)
            {
                // A piece that fails to parse stays 0, so "1;x;3" gives {1, 0, 3}.
                int.TryParse(splitArray[i], out intArray[i]);
            }
        }
        return intArray;
    }

    /// <summary>
    /// 讲Str转换为int数组
    /// </summary>
    /// <param name="src"></param>
    /// <param name="sign"></param>
    /// <returns></returns>
    public static int[] toIntArray(this string src, char sign = ';')
    {
        int[] intArray;
        if (string.IsNullOrEmpty(src))
        {
            intArray = new int[0];
        }
        else
        {
            string[] splitArray = src.Split(sign);
            intArray = new int[splitArray.Length];
            for (int i = 0; i < splitArray.Length; i++)
            {
                int.TryParse(splitArray[i], out intArray[i]);
            }
        }
        return intArray;
    }

    public static float[] splitToFloatArray(this string src, char sign = ';')
    {
        float[] floatArray;
        if (string.IsNullOrEmpty(src))
        {
            floatArray = new float[3];
        }
        else
        {
            string[] splitArray = src.Split(sign);
            floatArray = new float[splitArray.Length];
            for (int i = 0; i < splitArray.Length; i++)
            {
                float.TryParse(splitArray[i], out floatArray[i]);
            }
        }
        return floatArray;
    }

    /// <summary>
    /// 将以分隔符隔开的字符串转换成int数组
    /// </summary>
    public static List<int> splitStringToIntList(this string src, char sign = ';')
    {
        if (string.IsNullOrEmpty(src))
        {
            return null;
        }
        string[] Array1 = src.Split(sign);
        List<int> IntList = new List<int>();
        for (int i = 0; i < Array1.Length; i++)
        {
            // int.Parse throws on any non-numeric piece, including the empty piece in "1;;2".
            IntList.Add(int.Parse(Array1[i]));
        }
        return IntList;
    }

    /// <summary>
    /// 将两个分隔符隔开的字符串转换成二维数组
    /// </summary>
    /// <param name="src"></param>
    /// <param name="s1"></param>
    /// <param name="s2"></param>
    /// <param name="v"></param>
    /// <returns></returns>
    public static int[,] splitStringToTowIntArray(this string src, char s1 = '_', char s2 = ';', int v = 2)
    {
        // Rows are split on s2 and columns on s1; each row has exactly v columns.
        string[] ss = split(src, s2);
        if (ss == null)
        {
            return null;
        }
        int p = ss.Length;
        int[,] sIntArray = new int[p, v];
        for (int i = 0; i < p; i++)
        {
            string[] ss2 = split(ss[i], s1);
            // An empty row piece makes split return null, so that row stays all zeros: "1_2;;3_4"
            // gives a middle row of {0, 0}.
            if (ss2 == null) continue;
            for (int v2 = 0; v2 < ss2.Length; v2++)
            {
                // Extra columns are dropped and missing ones stay 0: "1_2;3_4_5;6" with v 2 gives
                // {1,2}, {3,4}, {6,0}.
                if (v2 >= v) break;
                int tmp = 0;
                int.TryParse(ss2[v2], out tmp);
                sIntArray[i, v2] = tmp;
            }
        }
        return sIntArray;
    }

    public static bool isNullOrEmpty(this string src)
    {
        return string.IsNullOrEmpty(src);
    }

    /// <summary>
    /// Lazily matches each &lt;...&gt; that ends in "/&gt;". Singleline lets the name span
    /// newlines, and group 1 holds the text in between.
    /// </summary>
    public static readonly Regex ExpressRegex = new Regex(@"<(.+?)/>", RegexOptions.Singleline);

    /// <summary>
    /// 转换成纵向字符
    /// </summary>
    /// <param name="src"></param>
    /// <returns></returns>
    public static string toColumn(this string src)
    {
        string rs = string.Empty;
        foreach (var c in src)
        {
            rs += c;
            rs += "\n";
        }
        // Removes the trailing newline, so "abc" becomes a\nb\nc. Newlines already at the end of
        // src are trimmed too.
        rs = rs.TrimEnd("\n".ToCharArray());
        return rs;
    }

    /// <summary>
    /// 转换为utf-8编码
    /// </summary>
    public static string toUTF8(this string str)
    {
        // Encodes to UTF-8 bytes and decodes them back into a new string.
        byte[] bts = System.Text.Encoding.UTF8.GetBytes(str);

        return System.Text.Encoding.UTF8.GetString(bts);
    }

    /// <summary>
    /// 预计算字符串宽高
    /// </summary>
    /// <param name="str"></param>
    /// <param name="text"></param>
    /// <param name="extents"></param>
    /// <returns></returns>
    public static Vector2 PrecomputationStringWidthAndHeight(this string str, Text text, Vector2 extents)
    {
        if (isNullOrEmpty(str))
        {
            return Vector2.zero;
        }

        // Uses the Text's own generation settings for the given extents and its cached generator,
        // so the size is measured without changing the Text's content.
        var settings = text.GetGenerationSettings(extents);
        var generator = text.cachedTextGenerator;
        float w = generator.GetPreferredWidth(str, settings);
        float h = generator.GetPreferredHeight(str, settings);
        return new Vector2(w, h);
    }

    public static string EmojijointRegex(this string str_, int size = 60)
    {
        // Strings without "/>" are returned unchanged before any regex work.
        int index = str_.IndexOf("/>");
        if (index == -1)
        {
            return str_;
        }
        Dictionary<string, string> rs = new Dictionary<string, string>();
        foreach (Match c in ExpressRegex.Matches(str_))
        {
            string replaceString = c.Groups[0].Value;
            // With size 60, "<smile/>" becomes "<quad name=smile size=60 width=1 />".
            string replaceString2 = string.Format("<quad name={0} size={1} width=1 />", c.Groups[1].Value, size);
            // Keyed by the full match, so a repeated tag is stored once; Replace then swaps every
            // occurrence.
            rs[replaceString] = replaceString2;
        }
        foreach (var i in rs)
        {
            str_ = str_.Replace(i.Key, i.Value);
        }
        return str_;
    }

    /// <summary>
    /// 获取文本框中字符串所占用长度,单位/像素
    /// </summary>
    /// <param name="str"></param>
    /// <param name="text"></param>
    /// <returns></returns>
    public static Vector2 getStrTextSize(this string str, Text text)
    {
        if (text != null)
        {
            if (isNullOrEmpty(str))
            {
                return Vector2.zero;
            }
            // Loads the glyphs into the font texture first so that getCharWidth can find their
            // info.
            text.font.RequestCharactersInTexture(str, text.fontSize, text.fontStyle);
            Vector2 size = Vector2.zero;
            char[] charArray = str.ToCharArray();
            for (int i = 0; i < charArray.Length; i++)
            {
                size.x += getCharWidth(charArray[i], text);
            }
            // Height is the font size, not a line layout; width is the sum of per-character
            // widths.
            size.y = text.fontSize;
            return size;
        }
        Logger.err("获取字符串宽高时传入空的文本框对象!");
        return Vector2.zero;
    }

    /// <summary>
    /// 获得文本框文字大小 单位/像素
    /// </summary>
    /// <param name="ch"></param>
    /// <param name="texttemplate"></param>
    /// <returns></returns>
    public static float getCharWidth(char ch, Text texttemplate)
    {
        if (texttemplate != null)
        {
            CharacterInfo info;

            // The glyph must already be in the font texture at this size and style; otherwise an
            // error is logged and the character counts as 0.
            if (texttemplate.font.GetCharacterInfo(ch, out info, texttemplate.fontSize, texttemplate.fontStyle))
            {
                return info.width;
            }
            Logger.err(string.Format("字符:{0}不存在字体:{1}纹理中!", ch, texttemplate.font.name));
            return 0;
        }
        Logger.err("获取字符宽度时传入空的文本框对象!");
        return 0;
    }
}
