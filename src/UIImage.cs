using UnityEngine.UI;

/// <summary>
/// The Image used on the game's own widgets; it draws as a plain Image.
/// </summary>
public class UIImage : Image
{
}
