/*
 * Device classification helpers: a DeviceLevel tier held in a public static field, and a lookup
 * that turns an iOS hardware identifier string into a readable model name. getIOSDeviceName tests
 * the input with substring checks in a fixed order and returns the name for the first pattern
 * found, or "Unknown" when none matches. getDeviceLevel returns a fixed tier without reading the
 * device. The two settings methods have empty bodies, so calling them changes no screen size or
 * quality setting.
 */
using UnityEngine;


public enum DeviceLevel
{
    Normal,
    WhiteList,
    BlackList,
}



public class DeviceDetector
{
    /// <summary>
    /// Starts as Normal; getDeviceLevel does not assign it, so it only changes when other code
    /// writes it.
    /// </summary>
    public static DeviceLevel CurDeviceLevel = DeviceLevel.Normal;


    static int ScreenW = 0;
    static int ScreenH = 0;
    /// <summary>
    /// Returns BlackList on every call, whatever the hardware.
    /// </summary>
    public static DeviceLevel getDeviceLevel()
    {
        return DeviceLevel.BlackList;
    }
    public static void AdjustRuntimeSetting()
    {
    }


    public static void resetResolution()
    {
    }

    /// <summary>
    /// ios
    /// https://www.theiphonewiki.com/wiki/Models
    /// </summary>
    /// <returns>The I os device name.</returns>
    /// <param name="deviceInfo">Device info.</param>
    public static string getIOSDeviceName(string deviceInfo)
    {
        if (deviceInfo.Contains("i386"))
        {
            // Simulator builds report i386 and are named before any device pattern is tried.
            return "Simulator";
        }
        else if (deviceInfo.Contains("iPhone1,1"))
        {
            return "iPhone1G";
        }
        else if (deviceInfo.Contains("iPhone1,2"))
        {
            return "iPhone3G";
        }
        else if (deviceInfo.Contains("iPhone2,1"))
        {
            return "iPhone3GS";
        }
        else if (deviceInfo.Contains("iPhone3,1"))
        {
            // Several identifiers share one name: iPhone3,1, iPhone3,2 and iPhone3,3 all give
            // "iPhone4", and the same holds further down for iPad2,1 to iPad2,4.
            return "iPhone4";
        }
        else if (deviceInfo.Contains("iPhone3,2"))
        {
            return "iPhone4";
        }
        else if (deviceInfo.Contains("iPhone3,3"))
        {
            return "iPhone4";
        }
        else if (deviceInfo.Contains("iPhone4,1"))
        {
            return "iPhone4S";
        }
        else if (deviceInfo.Contains("iPhone5,1"))
        {
            return "iPhone5";
        }
        else if (deviceInfo.Contains("iPhone5,2"))
        {
            return "iPhone5";
        }
        else if (deviceInfo.Contains("iPhone5,3"))
        {
            return "iPhone5c";
        }
        else if (deviceInfo.Contains("iPhone5,4"))
        {
            return "iPhone5c";
        }
        else if (deviceInfo.Contains("iPhone6,1"))
        {
            return "iPhone5s";
        }
        else if (deviceInfo.Contains("iPhone6,2"))
        {
            return "iPhone5s";
        }
        else if (deviceInfo.Contains("iPhone7,2"))
        {
            // iPhone7,2 is tested before iPhone7,1 and gives "iPhone6", while iPhone7,1 gives
            // "iPhone6p".
            return "iPhone6";
        }
        else if (deviceInfo.Contains("iPhone7,1"))
        {
            return "iPhone6p";
        }
        else if (deviceInfo.Contains("iPhone8,1"))
        {
            return "iPhone6s";
        }
        else if (deviceInfo.Contains("iPhone8,2"))
        {
            return "iPhone6sp";
        }
        else if (deviceInfo.Contains("iPhone8,4"))
        {
            return "iPhonese";
        }
        else if (deviceInfo.Contains("iPhone9,1"))
        {
            return "iPhone7";
        }
        else if (deviceInfo.Contains("iPhone9,3"))
        {
            return "iPhone7";
        }
        else if (deviceInfo.Contains("iPhone9,2"))
        {
            return "iPhone7p";
        }
        else if (deviceInfo.Contains("iPhone9,4"))
        {
            return "iPhone7p";
        }
        else if (deviceInfo.Contains("iPod1,1"))
        {
            // iPod identifiers are tested after all iPhone patterns and before any iPad pattern.
            return "iPod1stGen";
        }
        else if (deviceInfo.Contains("iPod2,1"))
        {
            return "iPod2ndGen";
        }
        else if (deviceInfo.Contains("iPod3,1"))
        {
            return "iPod3rdGen";
        }
        else if (deviceInfo.Contains("iPod4,1"))
        {
            return "iPod4thGen";
        }
        else if (deviceInfo.Contains("iPad1,1"))
        {
            return "iPadWiFi";
        }
        else if (deviceInfo.Contains("iPad1,2"))
        {
            return "iPad3G";
        }
        else if (deviceInfo.Contains("iPad2,1"))
        {
            return "iPad2";
        }
        else if (deviceInfo.Contains("iPad2,2"))
        {
            return "iPad2";
        }
        else if (deviceInfo.Contains("iPad2,3"))
        {
            return "iPad2";
        }
        else if (deviceInfo.Contains("iPad2,4"))
        {
            return "iPad2";
        }
        else if (deviceInfo.Contains("iPad2,5"))
        {
            return "iPad mini 1G";
        }
        else if (deviceInfo.Contains("iPad2,6"))
        {
            return "iPad mini 1G";
        }
        else if (deviceInfo.Contains("iPad2,7"))
        {
            return "iPad mini 1G";
        }
        else if (deviceInfo.Contains("iPad3,1"))
        {
            return "iPad3";
        }
        else if (deviceInfo.Contains("iPad3,2"))
        {
            return "iPad3";
        }
        else if (deviceInfo.Contains("iPad3,3"))
        {
            return "iPad3";
        }
        else if (deviceInfo.Contains("iPad3,4"))
        {
            return "iPad4";
        }
        else if (deviceInfo.Contains("iPad3,5"))
        {
            return "iPad4";
        }
        else if (deviceInfo.Contains("iPad3,6"))
        {
            return "iPad4";
        }
        else if (deviceInfo.Contains("iPad4,4"))
        {
            // The mini checks for iPad4,4 to iPad4,9 and iPad5,1 to iPad5,2 come before the Air
            // checks for iPad4,1 to iPad4,3 and iPad5,3 to iPad5,4, so the ordering here does not
            // follow the identifier numbers.
            return "iPad mini 2";
        }
        else if (deviceInfo.Contains("iPad4,5"))
        {
            return "iPad mini 2";
        }
        else if (deviceInfo.Contains("iPad4,6"))
        {
            return "iPad mini 2";
        }
        else if (deviceInfo.Contains("iPad4,7"))
        {
            return "iPad mini 3";
        }
        else if (deviceInfo.Contains("iPad4,8"))
        {
            return "iPad mini 3";
        }
        else if (deviceInfo.Contains("iPad4,9"))
        {
            return "iPad mini 3";
        }
        else if (deviceInfo.Contains("iPad5,1"))
        {
            return "iPad mini 4";
        }
        else if (deviceInfo.Contains("iPad5,2"))
        {
            return "iPad mini 4";
        }
        else if (deviceInfo.Contains("iPad4,1"))
        {
            return "iPad Air";
        }
        else if (deviceInfo.Contains("iPad4,2"))
        {
            return "iPad Air";
        }
        else if (deviceInfo.Contains("iPad4,3"))
        {
            return "iPad Air";
        }
        else if (deviceInfo.Contains("iPad5,3"))
        {
            return "iPad Air 2";
        }
        else if (deviceInfo.Contains("iPad5,4"))
        {
            return "iPad Air 2";
        }
        else if (deviceInfo.Contains("iPad6,3"))
        {
            return "iPad Pro 9";
        }
        else if (deviceInfo.Contains("iPad6,4"))
        {
            return "iPad Pro 12";
        }
        // Reached for an empty string and for any identifier that matches none of the patterns
        // above.
        return "Unknown";
    }
}
