/*
 * On entry, opens WindowMainScrene as the centred HUD root with the entry object, then starts
 * background track 10001.
 */
using UnityEngine;

public class GameMainState : GameBaseState
{
    public GameMainState()
        : base()
    { }

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowMainScrene, obj, UILayout.Center, UILayer.HUD);
        SingletonBehaviour<AudioManager>.Singleton.playBgmVoice(10001);
    }
}
