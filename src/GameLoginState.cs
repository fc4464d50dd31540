using UnityEngine;

/// <summary>
/// Opens the login screen as the HUD root. Coming back to Login from a played session closes the
/// connection and drops the per-player data first.
/// </summary>
public class GameLoginState : GameBaseState
{
    private bool mEntered;

    public GameLoginState()
        : base()
    { }

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        if (mEntered)
        {
            SingletonTemplate<ConnectManager>.Singleton.Close();
            SingletonBehaviour<GameManager>.Singleton.ClearSingletonData();
            // Back from a played session, the services drop that player's data before the next login sends it again.
            if (SingletonTemplate<PlayerInfo>.Singleton.roleId != 0)
            {
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)EventId.OfflineReLogin, null);
            }
        }
        mEntered = true;
        SingletonTemplate<ServiceListManager>.Singleton.getLoginedServiceId();
        SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowLogin, obj, UILayout.Center, UILayer.HUD);
    }
}
