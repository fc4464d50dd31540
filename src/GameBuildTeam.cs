/*
 * Team-building state that on entry opens the team-fight popup and passes the argument through
 * unchanged.
 */
using Message;

public class GameBuildTeam : GameBaseState
{

    public GameBuildTeam():base()
    { }

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        SingletonTemplate<WindowManager>.Singleton.open("WindowTeamFight", obj, UILayout.Center, UILayer.Popup);
    }
}
