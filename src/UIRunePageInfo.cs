/*
 * Shows a hero's level and the attribute lines of that hero's rune page, and offers a button that
 * opens the rune bag screen. Init takes a hero id and fills the level only if the hero exists. It
 * then fetches the page; without a page it returns and leaves the earlier attribute content in
 * place. The tips label is visible only when the page yields no attribute lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIRunePageInfo : UIInterfaceItem
{
    UIInterface ins_attItem;

    public RunePage page;
    RuneAttributeInfo runeInfo;
    ScrollRect com_Scrollview;

    public UIRunePageInfo(UIInterface ins, BaseUIWindow window) : base(ins, window)
    {
        com_Scrollview = getComponent<ScrollRect>("com_Scrollview");

        addButtonListener("btn_runeBag", OpenRuneBag, true);
        ins_attItem = getComponent<UIInterface>("ins_attItem");
        runeInfo = new RuneAttributeInfo(ins_attItem);

       
    }

    public override void Init(object param)
    {
        int heroId = (int)param;

        PlayerHeroData  heroData = PlayerInfo.Singleton.playerHero.GetHeroInfo(heroId);
        if (heroData != null)
        {
            setText("txt_level", heroData.level + "");
        }

        page = SingletonTemplate<RuneSystem>.Singleton.GetRunePage(heroId);
        if (page == null)
        {
            return;
        }

        //符文信息
        List<string> attributeValues = page.GetRuneBattribute();
        runeInfo.SetInfo(attributeValues);

        setGameobjectActive("txt_tips", attributeValues.Count == 0);

        
        //延后滚回顶部
        baseWindow.startCoroutine(DelayCall());
    }

    /// <summary>
    /// Applies the scroll reset after the end of the frame, once this frame's layout of the new
    /// content is done; a value of 1 is the top of the vertical range.
    /// </summary>
    IEnumerator DelayCall()
    {
        yield return new WaitForEndOfFrame();
        com_Scrollview.verticalNormalizedPosition = 1;
    }
    public void Hide()
    {
        if (mInterface.gameObject.activeSelf)
        {
            mInterface.gameObject.SetActive(false);
        }
    }

    public void Show()
    {
        if (!mInterface.gameObject.activeSelf)
        {
            mInterface.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reaches the bag by loading UIScene through GameManager, with the "ui" entry naming
    /// WindowRuneBag, rather than opening the window directly.
    /// </summary>
    void OpenRuneBag()
    {
        Hashtable h = new Hashtable();
        h.Add("ui", "WindowRuneBag");
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, h);
    }
}
