/*
 * Sizes a background rect so the 1280×960 design fills the screen: it is scaled up on screens
 * narrower than 4:3 and kept at design size otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class BgScalerSetting : MonoBehaviour
{
    // Use this for initialization
	void Start ()
    {
        int width = Screen.width;
        int height = Screen.height;
        float designRatio = 1280f / 960f;
        float screenRatio = (float)width / (float)height;
        RectTransform rt = GetComponent<RectTransform>();

        // On a 960×960 screen the ratio is 1.333/1, giving about 1707×1280. On 16:9 it is 0.75,
        // which is clamped to 1.
        float adaptetSizeRatio = designRatio / screenRatio;
        if (adaptetSizeRatio < 1)
        {
            adaptetSizeRatio = 1;
        }
        rt.sizeDelta = new Vector2(1280f, 960f) * adaptetSizeRatio;
    }
}
