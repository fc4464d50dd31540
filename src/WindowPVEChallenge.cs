/*
 * Shows one challenge level in detail. Selecting tab v shows the level's v-th challenge: its
 * description, its reward items through UIRewordList, and whether those rewards are already
 * claimed. The start button then requests that challenge and stores its id in MapService. The
 * level data arrives as the window parameter from the level list cell.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PVE 挑战界面
/// </summary>
public class WindowPVEChallenge : BaseUIWindow
{
    PVEChallengeLevelData cData;
    UIRewordList rewardList;
    t_ChallengeBean bean;


    protected override void cacheComponents()
    {
        base.cacheComponents();
        rewardList = new UIRewordList(getComponent<UIInterface>("ins_item"));
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        // Clearing cData makes the next opening read the new window parameter.
        rewardList = null;
        cData = null;
        bean = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btn_start", OnClickStart);

        UGUITabGroup tabs = getComponent<UGUITabGroup>("com_tab");
        tabs.OnSelected(OnSelectTab);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }


    protected override void onShow()
    {
        base.onShow();
    }

    /// <summary>
    /// 设置信息
    /// </summary>
    void SetInfo(int v)
    {
        if (cData == null)
        {
            // The level data is read on the first tab selection, not in onShow.
            cData = mWinParam as PVEChallengeLevelData;
        }
        // Tabs are 1-based. A tab past the level's challenge count leaves the previous display in
        // place.
        if (cData.beans.Count < v)
        {
            return;
        }
        bean = cData.beans[v - 1];
        setText("txt_desc", bean.t_description);//描述
        int[,] rewordList = StringExtension.splitStringToTowIntArray(bean.t_award_item,'_',';',2);
        // A reward string that does not parse becomes an empty array, so every reward item is
        // hidden.
        if (rewordList == null)
            rewordList = new int[0,0];

        bool isGet = false;
        if (cData.challengeList != null)
        {
            // Rewards count as claimed once the challenge id is in the level's cleared list.
            isGet = cData.challengeList.Contains(bean.t_id);
        }
        rewardList.SetInfo(rewordList, isGet);

        GameObject obj = getGameobject("obj_itemLast");
        obj.SetActive(cData.beans.Count > 3);
    }

    void OnClickClose()
    {
        onClose();
    }

    /// <summary>
    /// 点击开始挑战
    /// </summary>
    void OnClickStart()
    {
        // Nothing is sent until a tab has selected a challenge.
        if (bean == null)
            return;
        //发起挑战请求
        ChallengeService.Singleton.reqStartChallenge(bean.t_id);

        //写统计
        TalkingDataMrg.Singleton.codingFightEvent(TalkingDataMrg.ChallengeType.Begin, bean.t_id);
        MapService.Singleton.challengeId = bean.t_id;

    }
    void OnSelectTab(int v)
    {
        SetInfo(v);
    }
    //输出战斗结果监听
    void listentChallengeFight(BaseEvent e)
    {
        if (e == null)
            return;
        int mapId = (int)e.Data;
        // The end event is logged only when the fight's map id matches the selected challenge's
        // t_map.
        if (bean.t_map == mapId)
        {
            TalkingDataMrg.Singleton.codingFightEvent(TalkingDataMrg.ChallengeType.End, bean.t_id);
        }
    }

}
