using UnityEngine;

/// <summary>
/// Utility class for handling screen fitting issue on iPhone family devices.
/// </summary>
public class UniWebViewHelper
{
    /// <summary>
    /// Gets the height resolution of screen fitting by predefined logic.
    /// </summary>
    /// <value>Predefined screen height.</value>
    public static int screenHeight
    {
        get
        {
            // Raw Screen pixels with no fitting applied, and screenScale is always 1.
            return Screen.height;
        }
    }

    /// <summary>
    /// Gets the width resolution of screen fitting by predefined logic.
    /// </summary>
    /// <value>Predefined screen width.</value>
    public static int screenWidth
    {
        get
        {
            return Screen.width;
        }
    }

    /// <summary>
    /// Gets the screen resolution scale number.
    /// </summary>
    /// <value>Predefined scale number.</value>
    public static int screenScale
    {
        get
        {
            return 1;
        }
    }

    /// <summary>
    /// Calculates the actual path from a StreamingAsset path.
    /// </summary>
    /// <returns>The actual path for accessing the StreamingAsset files and resources.</returns>
    /// <param name="path">Path you want to convert.</param>
    public static string streamingAssetURLForPath(string path)
    {
        return "file:///android_asset/" + path;
    }
}
