/*
 * A window type that adds nothing to BaseUIWindow.
 */
using UnityEngine;

public class WindowWait : BaseUIWindow
{
    public WindowWait() : base()
    {
    }
}
