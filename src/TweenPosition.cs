/*
 * Moves the local position in a straight line from from to to.
 */
using UnityEngine;

public class TweenPosition : TweenBase
{
    public Vector3 from;
    public Vector3 to;

    protected override void apply(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}
