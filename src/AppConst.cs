/*
 * Static application settings: fixed constants plus getters that build server download URLs from
 * GameConfig.AssetUrl and local file paths from GameConfig.DataPath. PlatformExt picks a suffix
 * from the running platform, and AssetDir joins it to StreamingAssets. UpdateUrl, VersionUrl and
 * the map asset URLs are built on those two, so every remote asset path carries the platform
 * suffix. The suffix and the directory name are cached in static fields on first read.
 */
using UnityEngine;

public class AppConst
{
    public const string VersionCode = "0.0.1";

    /// <summary>
    /// Cached suffix filled by PlatformExt; stays empty on platforms other than Android, iOS and
    /// Windows.
    /// </summary>
    static string platformExt;

    //是否更新资源
    public const bool IsUpdate = true;

    /// <summary>
    /// 后缀Ext
    /// </summary>
    public const string ExtName = ".unity3d";

    /// <summary>
    /// Cached directory name, set once by AssetDir from AppAssetDir and PlatformExt.
    /// </summary>
    static string assetDir;

    public const string AppAssetDir = "StreamingAssets";

    public const string AppName = "popo";


    public static string AssetUrl
    {
        get
        {
            return GameConfig.AssetUrl + "LoginServer/download?file=Check/";
        }


    }
    public static string VersionUrl
    {
        get { return UpdateUrl + "version.txt"; }
    }

    public static string VersionFile
    {
        get { return GameConfig.DataPath + "version.txt"; }
    }
    public static string PlatformExt
    {
        get
        {
            // The suffix is only worked out while neither cache is filled. On other platforms it
            // stays empty, so this branch runs again on later reads until AssetDir has stored its
            // value.
            if (string.IsNullOrEmpty(platformExt) && string.IsNullOrEmpty(assetDir))
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    platformExt = "_Android";
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    platformExt = "_iOS";
                }
                else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    platformExt = "_PC";
                }
                else
                {
                    platformExt = string.Empty;
                }
            }
            return platformExt;
        }
    }

    /// <summary>
    /// 取得资源目录名
    /// </summary>
    /// <returns></returns>
    public static string AssetDir
    {
        get
        {
            if (string.IsNullOrEmpty(assetDir))
            {
                // On Android this gives "StreamingAssets_Android", so UpdateUrl becomes AssetUrl +
                // "StreamingAssets_Android/" and VersionUrl adds "version.txt" to that.
                assetDir = AppAssetDir + PlatformExt;
            }
            return assetDir;
        }
    }

    public static string UpdateUrl { get { return AssetUrl + AssetDir + "/"; } }
    /// <summary>
    /// Remote map folders carry the platform suffix, while MapAssetLocalPath and MapConfigLocalPath
    /// below do not.
    /// </summary>
    public static string MapAssetUrl { get { return AssetUrl + "MapAssets" + PlatformExt + "/"; } }
    public static string MapConfigUrl { get { return AssetUrl + "MapAssets" + PlatformExt + "/Config/"; } }
    public static string MapAssetLocalPath { get { return GameConfig.DataPath + "MapAssets/"; } }
    public static string MapConfigLocalPath {
        get { return GameConfig.DataPath + "MapAssets/Config/"; } }
    public static string MapUpdateConfigLocalPath
    {
        get { return GameConfig.DataPath + "mapFiles.txt"; }
    }
    public static string LocalConfig
    {
        get { return GameConfig.DataPath + "LocalConfig/"; }
    }

    public static string GetPlatform()
    {
        return "build";
    }

    /// <summary>
    /// Debug模式
    /// </summary>
    public static bool IsDebug
    {
        get { return false; }
    }

    /// <summary>
    /// 支付渠道
    /// </summary>
    public static string GetPayPlatform()
    {
        return "SELFANDROID";
    }

}
