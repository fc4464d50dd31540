using Message;
using UnityEngine;

/// <summary>
/// The match room: opens WindowReadyScreen with the ResMatchRoles the state is entered with.
/// </summary>
public class GameMacthState : GameBaseState
{
    public GameMacthState()
        : base()
    { }

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowReadyScreen, obj as ResMatchRoles, UILayout.Center, UILayer.HUD);
    }
}
