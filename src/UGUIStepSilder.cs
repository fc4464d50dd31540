using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar of whole steps: SetValue(max, value) fills value of max steps.
/// </summary>
public class UGUIStepSilder : MonoBehaviour
{
    public Image fill;

    public void SetValue(int max, int value)
    {
        fill.fillAmount = max > 0 ? Mathf.Clamp01((float)value / max) : 0f;
    }
}
