/*
 * A robot-only variant of the mode picker. Each mode button requests its robot fight type
 * directly, with no type check and no event 70000. Closing reloads UIScene with the PVE window
 * instead of calling onClose.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WindowModelSelectRobot : BaseUIWindow
{
    protected override void cacheComponents()
    {
        base.cacheComponents();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btn_help", OnClickHelp);
        addButtonListener("btn_1v1", OnClick1V1);
        addButtonListener("btn_3v3", OnClick3V3);
        addButtonListener("btn_random", OnClickRandom);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    private void OnClickClose()
    {
        // Returns by reloading UIScene with WinNames.WindowPVE under the "ui" key, the same call
        // the main screen's single-mode button makes.
        Hashtable data = new Hashtable();
        data.Add("ui", WinNames.WindowPVE);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
    }

    private void OnClickHelp()
    {
    }

    /// <summary>
    /// These are the same robot fight types that WindowModelSelect requests in its non-PVP branch.
    /// </summary>
    private void OnClick1V1()
    {
        SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.SoloRobot);
    }

    private void OnClick3V3()
    {
        SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.TeamRobot);
    }

    private void OnClickRandom()
    {
        SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.ChaosFightRobot);
    }

}
