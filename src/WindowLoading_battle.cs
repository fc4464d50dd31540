/*
 * A battle loading window with no members beyond an empty constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Message;
public class WindowLoading_battle : BaseUIWindow
{
    public WindowLoading_battle()
    { 
    }
}
