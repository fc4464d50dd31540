/*
 * Runs the battle phase. On entry it turns canvas scaling on, opens the battling root window,
 * starts the joystick, shows the guide if it is unfinished and dispatches two events. Each frame
 * it updates actors, players and the joystick. On leave it tears those managers down, clears
 * battle data, plays background music and forces a garbage collection.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;

public class GameBattleState : GameBaseState
{
    private Hashtable data;

    #region State implementation

    public GameBattleState()
        : base()
    {}

    public override void onEnter(object obj)
    {
        base.onEnter(obj);

        SingletonTemplate<WindowManager>.Singleton.SetCanvasScaler(true);

        // A null argument keeps the table from an earlier entry, which is used only if the
        // battling window has to be opened again.
        if (obj != null)
        {
            data = obj as Hashtable;
        }

        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowBattling"))
        {
            SingletonTemplate<WindowManager>.Singleton.openRoot("WindowBattling",data, UILayout.Center, UILayer.HUD);
        }
        InitJoystick();

        // The guide opens only while the player has not finished it and no guide window is already
        // showing.
        if (!SingletonTemplate<PlayerInfo>.Singleton.guideOver
            && !SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowGuide"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowGuide", null, UILayout.Center, UILayer.Guide);
        }

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101080, null);

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(80001, null);
    }

    public override void onUpdate()
    {
        base.onUpdate();

        SingletonTemplate<ActorManager>.Singleton.update();
        SingletonTemplate<PlayerManager>.Singleton.update();
        SingletonTemplate<JoystickManager>.Singleton.update();
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);

        // Leaving reverses each step of onEnter: scaling off, map, actor and player managers
        // cleared and then destroyed, and the joystick destroyed after the battle data.
        SingletonTemplate<WindowManager>.Singleton.SetCanvasScaler(false);

        SingletonTemplate<MapManager>.Singleton.Destroy();
        SingletonTemplate<ActorManager>.Singleton.clear();
        SingletonTemplate<PlayerManager>.Singleton.clear();
        SingletonTemplate<PlayerManager>.Singleton.Destroy();
        SingletonTemplate<ActorManager>.Singleton.Destroy();

        BattingData.Clear();

        SingletonTemplate<JoystickManager>.Singleton.Destroy();

        SingletonBehaviour<AudioManager>.Singleton.playBgmVoice(10001);

        // Forces a collection right after the battle objects are released.
        GC.Collect();
    }

    private void InitJoystick()
    {
        SingletonTemplate<JoystickManager>.Singleton.Init();
    }
    #endregion
}
