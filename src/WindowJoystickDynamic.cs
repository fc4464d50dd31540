/*
 * Joystick window that hands its "com_Joystick" ETCJoystick to the InputManager singleton when
 * caching components. The other overrides only call the base.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowJoystickDynamic : BaseUIWindow
{
    protected override void cacheComponents()
    {
        base.cacheComponents();
		SingletonTemplate<InputManager>.Singleton.joyStick = getComponent<ETCJoystick>("com_Joystick");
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
