using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers shared by the windows and the loaders.
/// </summary>
public class Tools
{
    /// <summary>
    /// Shows an image greyed out (disabled look) or in its own colours.
    /// </summary>
    public static void ImageGreyToggle(Image img, bool grey)
    {
        img.color = grey ? Color.grey : Color.white;
    }

    /// <summary>
    /// Parents child under parent keeping its local position, rotation and scale.
    /// </summary>
    public static void SetParent(Transform child, Transform parent)
    {
        child.SetParent(parent, false);
    }

    public static float distanceIgnoreY(Vector3 a, Vector3 b)
    {
        a.y = 0;
        b.y = 0;
        return Vector3.Distance(a, b);
    }

    /// <summary>
    /// Lower-case hex MD5 of a file's bytes.
    /// </summary>
    public static string md5file(string path)
    {
        return md5file(File.ReadAllBytes(path));
    }

    public static string md5file(byte[] bytes)
    {
        using (MD5 md5 = MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "").ToLower();
        }
    }

    /// <summary>
    /// The image file type from the data's signature: "jpg", "png", "bmp", or empty if none.
    /// </summary>
    public static string GetImageFormat(byte[] bytes)
    {
        if (bytes == null || bytes.Length < 4)
        {
            return string.Empty;
        }
        if (bytes[0] == 0xFF && bytes[1] == 0xD8)
        {
            return "jpg";
        }
        if (bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
        {
            return "png";
        }
        if (bytes[0] == 'B' && bytes[1] == 'M')
        {
            return "bmp";
        }
        return string.Empty;
    }

    /// <summary>
    /// UTF-8 text of a download, without a byte order mark.
    /// </summary>
    public static string wwwBytesToString(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
    }
}
