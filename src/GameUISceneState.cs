using System.Collections;
using UnityEngine;

/// <summary>
/// Opens the window named by the "ui" entry of the parameter table, with its "param", as the HUD root.
/// </summary>
public class GameUISceneState : GameBaseState
{
    public GameUISceneState()
        : base()
    { }

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        Hashtable data = obj as Hashtable;
        object param = null;
        if (data.ContainsKey("param"))
        {
            param = data["param"];
        }
        SingletonTemplate<WindowManager>.Singleton.openRoot(HashtableExtensions.HashToString(data, "ui"), param, UILayout.Center, UILayer.HUD);
    }
}
