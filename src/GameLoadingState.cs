/*
 * Transitional state between other states. On entry it caches HUD handles, updates the title bar
 * and a static back-navigation history, picks a loading window for the upcoming state, closes
 * every window except two and opens that loading window. A coroutine then either loads
 * GameManager.CurrentScene and waits until it is active, or only clears atlas and model caches.
 * After that it enters the upcoming state with the entry argument, closes the loading window and
 * fades a white HUD mask out, a fade that is skipped after a scene load into Battle or Login.
 * GetLastUI pops the history for back navigation.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameLoadingState : GameBaseState
{

    private object param;
    /// <summary>
    /// Shared by every instance: a history of UI entries for Main and UIScene targets, consumed by
    /// GetLastUI.
    /// </summary>
    private static List<TitleReturnParam> uiLoadList = new List<TitleReturnParam>();

    private Image HUDMask;
    private TweenImageColor hudMaskTc;
    private Transform hudBg;

    #region State implementation

    public GameLoadingState() : base()
    {
    }

    private void Init()
    {
        // The handles are looked up once and cached; if the mask transform is missing, HUDMask
        // stays null and the lookup runs again on the next entry.
        if (HUDMask == null)
        {
            hudBg = SingletonTemplate<WindowManager>.Singleton.GetHUDBG();
            Transform t = SingletonTemplate<WindowManager>.Singleton.GetHUDMask();
            if (t != null)
            {
                HUDMask = t.GetComponent<Image>();
                hudMaskTc = t.GetComponent<TweenImageColor>();
            }
        }
    }
    private string curOpenLoading;//当前打开的是哪个loading画面
    public override void onEnter(object obj)
    {
        Init();

        // Kept so the loading coroutine can pass it to the next state.
        param = obj;

        // Runs before closeAllBut below, and the money window it may open is one of the two
        // windows that call keeps.
        TitleUIShowState();

        curOpenLoading = "WindowLoading";

        // Only Login uses a different loading window; InPreparation is the one target that hides
        // the HUD background, and every other target shows it.
        switch (SingletonBehaviour<GameManager>.Singleton.NextState)
        {
            case GameManager.GameState.Login:
                curOpenLoading = "WindowLoading_login";
                if (!hudBg.gameObject.activeSelf)
                {
                    hudBg.gameObject.SetActive(true);
                }
                break;
            case GameManager.GameState.InPreparation:
                if (hudBg.gameObject.activeSelf)
                {
                    hudBg.gameObject.SetActive(false);
                }
                break;
            case GameManager.GameState.Macth:
                if (!hudBg.gameObject.activeSelf)
                {
                    hudBg.gameObject.SetActive(true);
                }
                break;
            case GameManager.GameState.BattleJiesuan:
                if (!hudBg.gameObject.activeSelf)
                {
                    hudBg.gameObject.SetActive(true);
                }
                break;
            default:
                if (!hudBg.gameObject.activeSelf)
                {
                    hudBg.gameObject.SetActive(true);
                }
                break;
        }

        // A scene load is needed only when the active scene's name differs from CurrentScene; for
        // example active scene A with CurrentScene B goes through LoadScene.
        bool needLoadingScene = !SingletonBehaviour<GameManager>.Singleton.CurrentScene.Equals(SceneManager.GetActiveScene().name);
        SingletonTemplate<WindowManager>.Singleton.closeAllBut(new string[] { "WindowPlayerMoneyData", "WindowGuide" });
        SingletonTemplate<WindowManager>.Singleton.open(curOpenLoading, null, UILayout.Center, UILayer.HUD);

        if (needLoadingScene)
        {
            CoroutineManager.Singleton.startCoroutine(LoadScene());
        }
        else
        {
            CoroutineManager.Singleton.startCoroutine(LoadUI());
        }
    }

    private System.Collections.IEnumerator LoadScene()
    {
        SingletonTemplate<Res>.Singleton.LoadLevelSync(SingletonBehaviour<GameManager>.Singleton.CurrentScene);

        yield return new WaitForEndOfFrame();

        string scenename = SingletonBehaviour<GameManager>.Singleton.CurrentScene;
        // Polls once per frame until the requested scene is the active one.
        while (true)
        {
            if (scenename.Equals(SceneManager.GetActiveScene().name))
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();

        // The new state is entered before the loading window closes; CurrentState then holds the
        // state just entered, which the check below reads.
        SingletonBehaviour<GameManager>.Singleton.changeState(SingletonBehaviour<GameManager>.Singleton.NextState, param);
        SingletonTemplate<WindowManager>.Singleton.close(curOpenLoading);

        if (SingletonBehaviour<GameManager>.Singleton.CurrentState != GameManager.GameState.Battle &&
            SingletonBehaviour<GameManager>.Singleton.CurrentState != GameManager.GameState.Login)
        {
            PlayHUDMaskAnim();
        }
    }

    private System.Collections.IEnumerator LoadUI()
    {
        yield return new WaitForEndOfFrame();

        // Without a scene change the atlas and model caches are cleared here, one frame after the
        // loading window opened.
        SingletonTemplate<UIAtlasManager>.Singleton.Clear();
        SingletonTemplate<ModelAssetManager>.Singleton.ClearAllAsset();
        yield return new WaitForEndOfFrame();
        
        SingletonBehaviour<GameManager>.Singleton.changeState(SingletonBehaviour<GameManager>.Singleton.NextState, param);
        SingletonTemplate<WindowManager>.Singleton.close(curOpenLoading);

        PlayHUDMaskAnim();
    }
   
    /// <summary>
    /// Only UIScene and Main targets show the title bar. Any other target closes the money window
    /// and returns without touching the history, and a Main target clears the history first.
    /// </summary>
    private void TitleUIShowState()
    {
        TitleUIData data = new TitleUIData();
        data.curGameState = SingletonBehaviour<GameManager>.Singleton.NextState;
        switch (SingletonBehaviour<GameManager>.Singleton.NextState)
        {
            case GameManager.GameState.UIScene:
                break;
            case GameManager.GameState.Main:
                uiLoadList.Clear();
                break;
            default:
                SingletonTemplate<WindowManager>.Singleton.close("WindowPlayerMoneyData");
                return;
        }

        // A null or non-table argument becomes an empty table, so the "ui" lookup below finds no
        // entry.
        Hashtable paramTable = param as Hashtable;
        if (paramTable == null)
        {
            paramTable = new Hashtable();
        }

        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowPlayerMoneyData"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowPlayerMoneyData", null, UILayout.Center, UILayer.FixedTitle);
        }

        string uiStr = HashtableExtensions.HashToString(paramTable, "ui");

        MoneyType[] arr;
        // Rune windows put rune currency in the first slot in place of gold.
        if ("WindowRuneBag".Equals(uiStr) ||
            "WindowRuneSys".Equals(uiStr))
        {
            arr = new MoneyType[] { MoneyType.rune, MoneyType.diamond, MoneyType.rmb };
        }
        else
        {
            arr = new MoneyType[] { MoneyType.gold,MoneyType.diamond,MoneyType.rmb };
        }

        data.uiName = SingletonTemplate<WindowManager>.Singleton.GetWindowChineseName(uiStr);
        data.moneyTypes = arr;
        // Sends the title data to listeners through the global dispatcher.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101078, data);

        // Entering the same UI as the newest entry adds no duplicate; for example history [A, B]
        // with ui B stays [A, B].
        if (uiLoadList.Count > 0 && uiLoadList[uiLoadList.Count - 1].uiName.Equals(uiStr))
            return;

        TitleReturnParam titleParam = new TitleReturnParam();
        titleParam.uiName = uiStr;
        titleParam.param = param;
        titleParam.gameState = SingletonBehaviour<GameManager>.Singleton.NextState;
        uiLoadList.Add(titleParam);
    }
    /// <summary>
    /// Returns the entry before the newest and removes both; for example [A, B, C] returns B and
    /// leaves [A]. With one or no entries it returns a Main target and leaves the list as it is.
    /// </summary>
    public static TitleReturnParam GetLastUI()
    {
        if (uiLoadList.Count <= 1)
            return new TitleReturnParam() { gameState = GameManager.GameState.Main };
        TitleReturnParam titleParam = uiLoadList[uiLoadList.Count - 2];
        uiLoadList.RemoveAt(uiLoadList.Count - 2);
        uiLoadList.RemoveAt(uiLoadList.Count - 1);
        return titleParam;
    }

    /// <summary>
    /// Resets the mask to opaque white, plays its colour tween forward and hides the mask when the
    /// tween completes.
    /// </summary>
    private void PlayHUDMaskAnim()
    {
        HUDMask.gameObject.SetActive(true);
        HUDMask.color = Color.white;
        hudMaskTc.ResetTweener();
        hudMaskTc.PlayForward();
        hudMaskTc.OnComplete(HUDMaskAnimFinished);
    }

    private void HUDMaskAnimFinished()
    {
        HUDMask.gameObject.SetActive(false);
    }
    #endregion

}
