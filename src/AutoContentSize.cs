/*
 * Resizes an optional Image to a fixed padding (startSize) plus this rect's sizeDelta whenever the
 * rect changes size. With limit on, once the width reaches limitSize.x, preferred-width fitting is
 * turned off and the width is pinned at that limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoContentSize : ContentSizeFitter
{
    public Vector2 startSize;
    public Image image;
    public bool limit;
    public Vector2 limitSize = Vector2.one * 100f;

    protected override void OnRectTransformDimensionsChange()
    {
        base.OnRectTransformDimensionsChange();

        SetImageSize();
    }

    public void SetImageSize()
    {
        if (image == null)
            return;

        // For example, a startSize of (20,10) and a sizeDelta of (80,30) make the image (100,40).
        var size = startSize + GetComponent<RectTransform>().sizeDelta;
        image.GetComponent<RectTransform>().sizeDelta = size;

        if (!limit)
            return;

        SetLimit(size);
    }

    private void SetLimit(Vector2 size)
    {
        if (limitSize.x > 0 && size.x >= limitSize.x && base.horizontalFit == FitMode.PreferredSize)
        {
            // The fit mode is switched before the width is set, so the fitter stops resizing
            // horizontally. The PreferredSize check means this runs only while that mode is still
            // set.
            base.horizontalFit = FitMode.Unconstrained; 
            OnRectTransformDimensionsChange();
            GetComponent<RectTransform>().sizeDelta = new Vector2(limitSize.x, size.y);
        }
    }
}
