using UnityEngine;

/// <summary>
/// The struct for representing edge insets.
/// </summary>
[System.Serializable]
public class UniWebViewEdgeInsets
{
    /// <summary>
    /// The top padding number in device pixels.
    /// </summary>
    public int top;

    /// <summary>
    /// The left padding number in device pixels.
    /// </summary>
    public int left;

    /// <summary>
    /// The bottom padding number in device pixels.
    /// </summary>
    public int bottom;

    /// <summary>
    /// The right padding number in device pixels.
    /// </summary>
    public int right;

    /// <summary>
    /// The argument order is top, left, bottom, right, matching the t, l, b, r order UIWebview
    /// passes.
    /// </summary>
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }

    public override bool Equals(object obj)
    {
        // Only the exact same runtime type can compare equal, so a subclass instance never equals
        // a base instance.
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }

        UniWebViewEdgeInsets inset = (UniWebViewEdgeInsets)obj;
        return this.top == inset.top
            && this.left == inset.left
            && this.bottom == inset.bottom
            && this.right == inset.right;
    }

    public static bool operator ==(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
    {
        // The left operand must be non-null, since Equals is called on it.
        return inset1.Equals(inset2);
    }

    public static bool operator !=(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
    {
        return !inset1.Equals(inset2);
    }

    public override int GetHashCode()
    {
        // The hash is the sum of the four sides, so (1,2,3,4) and (4,3,2,1) share a hash while
        // comparing unequal.
        return (top + left + bottom + right).GetHashCode();
    }
}
