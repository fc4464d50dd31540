/*
 * Moves a RectTransform's anchored position from from to to with the tween.
 */
using UnityEngine;

public class TweenAnchorPosition : TweenBase
{
    public Vector2 from;
    public Vector2 to;

    protected override void apply(float factor)
    {
        ((RectTransform)transform).anchoredPosition = Vector2.Lerp(from, to, factor);
    }
}
