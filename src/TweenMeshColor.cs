using UnityEngine;

/// <summary>
/// Tweens the material colour of the renderers under this object.
/// </summary>
public class TweenMeshColor : TweenBase
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void apply(float factor)
    {
        Color color = Color.Lerp(from, to, factor);
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            r.material.color = color;
        }
    }
}
