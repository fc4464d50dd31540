/*
 * A loading window with no members beyond an empty constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using cn.sharesdk.unity3d;

public class WindowLoading : BaseUIWindow
{
    public WindowLoading()
    { 
    }
}
