/*
 * Fades this object's Image colour from from to to with the tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenImageColor : TweenBase
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void apply(float factor)
    {
        GetComponent<Image>().color = Color.Lerp(from, to, factor);
    }
}
