/*
 * Intro state that on entry moves straight to UpdateRes and passes no data.
 */
using UnityEngine;

public class GameIntroState : GameBaseState
{

    #region State implementation

    public GameIntroState()
        : base()
    {
    }

    public override void onEnter(object obj)
    {
        SingletonBehaviour<GameManager>.Singleton.changeState(GameManager.GameState.UpdateRes, null);
    }
    #endregion

}
