/*
 * On entry, opens the window named by the "ui" key of the Hashtable argument, centred on the HUD
 * layer, and forwards its optional "param" entry.
 */
using System.Collections;
using UnityEngine;

public class GameBattleJiesuanState : GameBaseState
{
    public override void onEnter(object obj)
    {
        base.onEnter(obj);

        Hashtable data = obj as Hashtable;
        object param = null;
        if(data.ContainsKey("param"))
        {
            param = data["param"];
        }

        SingletonTemplate<WindowManager>.Singleton.open(HashtableExtensions.HashToString(data, "ui"), param, UILayout.Center, UILayer.HUD);
    }
}
