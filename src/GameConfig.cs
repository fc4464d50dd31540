using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Paths and server settings. The asset server address comes from the environment variable
/// GAME_ASSET_URL and defaults to the asset server on this machine.
/// </summary>
public class GameConfig
{
    public const string AssetUrlVariable = "GAME_ASSET_URL";
    public const string DefaultAssetUrl = "http://127.0.0.1:8601/";

    /// <summary>
    /// The game's writable copy of its data, ending with "/".
    /// </summary>
    public static string DataPath
    {
        get { return Application.persistentDataPath + "/" + AppConst.AppName + "/"; }
    }

    /// <summary>
    /// Base address of the asset server, ending with "/".
    /// </summary>
    public static string AssetUrl
    {
        get
        {
            string url = Environment.GetEnvironmentVariable(AssetUrlVariable);
            if (string.IsNullOrEmpty(url))
            {
                return DefaultAssetUrl;
            }
            return url.EndsWith("/") ? url : url + "/";
        }
    }

    /// <summary>
    /// Makes sure the data folder exists.
    /// </summary>
    public static bool initialize()
    {
        Directory.CreateDirectory(DataPath);
        return true;
    }
}
