/*
 * Joystick window that adds nothing to the base window: each override only calls the base
 * implementation.
 */
using UnityEngine;
using UnityEngine.UI;
public class WindowJoystick : BaseUIWindow
{

    protected override void cacheComponents()
    {
        base.cacheComponents();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
    }
}
