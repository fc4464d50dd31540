// Stand-in for EasyTouch Controls (ETCBase, ETCJoystick): a joystick moved by the UI driver's stick (UIDriver.StickChanged).
using System.Reflection;
using UnityEngine;

public abstract class ETCBase : MonoBehaviour
{
    public enum RectAnchor { BottomLeft, Center }
    public RectAnchor anchor;
    public Vector2 anchorOffet;
    public bool visible = true;
    public bool activated = true;
}

// Its move events go, as a prefab's wired events would, to onMoveStart(), onMove(Vector2) and onMoveEnd()
// of the components on the joystick's own object.
public class ETCJoystick : ETCBase
{
    public enum JoystickType { Dynamic, Static }
    public enum JoystickArea { BottomLeft }
    public JoystickType joystickType;
    public JoystickArea joystickArea;
    bool moving;

    void OnEnable() { UIDriver.StickChanged += Move; }
    void OnDisable() { UIDriver.StickChanged -= Move; }

    void Move(Vector2 axis)
    {
        if (!activated) return;
        if (axis == Vector2.zero)
        {
            if (moving) { moving = false; Send("onMoveEnd"); }
            return;
        }
        if (!moving) { moving = true; Send("onMoveStart"); }
        Send("onMove", axis);
    }

    void Send(string method, params object[] args)
    {
        var types = System.Array.ConvertAll(args, a => a.GetType());
        foreach (var c in gameObject.GetComponents<MonoBehaviour>())
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
            if (m != null) m.Invoke(c, args);
        }
    }
}
