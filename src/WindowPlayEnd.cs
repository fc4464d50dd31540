/*
 * End-of-battle window that reads the battle result and shows a win or lose prefab under the
 * window with a matching voice. Three seconds later it loads UIScene in the BattleJiesuan state.
 * It passes a Hashtable naming WindowJiesuan as the UI to open and the result as its parameter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class WindowPlayEnd : BaseUIWindow
{
    Message.ResMapBattleInfo jiesuanInfo;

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
    }
    protected override void onShow()
    {
        base.onShow();
        // The parameter is used without a null check, so it must be a ResMapBattleInfo.
        jiesuanInfo = mWinParam as Message.ResMapBattleInfo;
        //胜利显示胜利动画，失败显示失败动画
        if (jiesuanInfo.isWin)
        {
            LoadPlayEndUI("UIPlayWin");
            playVoice(2012);
        }
        else
        {
            LoadPlayEndUI("UIPlayLose");
            playVoice(2004);
        }
        delayCall(3f, () =>
        {
            ShowJiesuan();
        });
    }

    void LoadPlayEndUI(string uiname)
    {
        var uiObj = SingletonTemplate<Res>.Singleton.InstantiateModel(uiname);
        uiObj.transform.SetParent(mInterface.transform);
        // The prefab root needs a RectTransform; resetting its anchored position centers it on its
        // anchors.
        uiObj.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        uiObj.transform.localScale = Vector3.one;
        uiObj.gameObject.SetActive(true);
    }

    void playVoice(int id)
    {
        // Background music is stopped before each end voice, so the two do not overlap.
        SingletonBehaviour<AudioManager>.Singleton.stopBgmVoice();
        playUIAudio(id);
    }

    public override void onClose()
    {
        base.onClose();
    }
    void ShowJiesuan()
    {
        //结算对局
        var endData = new Hashtable();
        endData.Add("ui", "WindowJiesuan");
        endData.Add("param", jiesuanInfo);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.BattleJiesuan, endData);
    }
}
