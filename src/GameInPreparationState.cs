/*
 * Prepares a battle. onEnter takes a ResMapAllInfo, starts loading its map, preloads the map's
 * music and records it in a table, listens for the start-battle response and opens a loading
 * window. The response switches to Battle and passes that table along. onLeave removes the
 * listener and closes the loading window.
 */
using Data.Beans;
using UnityEngine;
using System.Collections;
using Message;

public class GameInPreparationState : GameBaseState
{

    private Hashtable battleStateData;

    #region State implementation

    public GameInPreparationState()
        : base()
    { }

    public override void onEnter(object obj)
    {
        // A new table on each entry, so Add never meets a "BGM" key left from an earlier entry.
        battleStateData = new Hashtable();

        ResMapAllInfo resMapInfo = obj as ResMapAllInfo;
        //加载地图
        SingletonBehaviourTemp<MapLoder>.Singleton.StartLoadMap(resMapInfo);
        t_mapBean mapBean = BeanFactory.getMapBean(resMapInfo.mapId);

        SingletonBehaviour<AudioManager>.Singleton.loadClipBeforeLoadScene(mapBean.BGM);
        battleStateData.Add("BGM",mapBean.BGM);

        // Paired with the removal in onLeave, so the handler is registered only while this state
        // is active.
        SingletonTemplate<MapService>.Singleton.obs_resStartBattle.addListener(resStartBattle);

        SingletonTemplate<WindowManager>.Singleton.open("WindowBattleLoading",null, UILayout.Center, UILayer.Popup);
    }

    public override void onLeave(int stateID)
    {
        SingletonTemplate<MapService>.Singleton.obs_resStartBattle.removeListener(resStartBattle);
        SingletonTemplate<WindowManager>.Singleton.close("WindowBattleLoading");
    }
    private void resStartBattle(Message.ResStartBattle res)
    {
        SingletonBehaviour<GameManager>.Singleton.changeState(GameManager.GameState.Battle, battleStateData);
    }
    #endregion


}
