using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A progress bar: Value (0 to 1) is the fill amount of its fill image.
/// </summary>
public class UGUISilder : MonoBehaviour
{
    public Image fill;

    public float Value
    {
        get { return fill.fillAmount; }
        set { fill.fillAmount = Mathf.Clamp01(value); }
    }
}
