/*
 * Shows the end-of-battle screen from a ResMapBattleInfo passed as the window parameter: win or
 * lose, map name, camp scores, the player's own stats and item rewards. An outline child window
 * opens first, and two buttons swap it with a detail view. Restart and return-to-hall read the
 * fight type from FightService and branch on it.
 */
using System;
using System.Collections;
using Data;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// 结算界面
/// 2015/3/10
/// </summary>
public class WindowJiesuan : BaseUIWindow
{

    private Message.ResMapBattleInfo info;

    /// <summary>
    /// Hidden template that each reward cell is cloned from.
    /// </summary>
    private UIInterface rewardItem;
    
    protected override void cacheComponents()
    {
        base.cacheComponents();
        rewardItem = getComponent<UIInterface>("ins_item");
        rewardItem.gameObject.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        info = null;
        rewardItem = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_returnHall", OnClickReturnHall);
        addButtonListener("btn_jiesuaType1", OnClickjJesuaType1);
        addButtonListener("btn_jiesuaType2", OnClickjJesuaType2);
        addButtonListener("btn_share", OnClickShare);
        addButtonListener("btn_resrart", OnClickResrart);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }


    protected override void onShow()
    {
        base.onShow();
        // The parameter must be a ResMapBattleInfo; SetInfo reads it right away.
        info = mWinParam as Message.ResMapBattleInfo;
        SetInfo();
    }
    
    private void SetInfo()
    {
        setGameobjectActive("txt_state_win", info.isWin);
        setGameobjectActive("txt_state_lose", !info.isWin);
        setText("txt_mapName", SingletonBehaviourTemp<MapLoder>.Singleton.mapName);
        setText("txt_score", GetScore());
        SetBattleData();
        // The outline view opens by default; btn_jiesuaType1 switches to the detail view.
        openSpecialChildWindow("WindowJiesuanOutline", info);
    }

    private string GetScore()
    {
        // Own camp score first, then each other camp joined by colons, e.g. 3 with others 1 and 2
        // gives "3:1:2".
        string score = info.selfCamp.score.ToString();
        foreach (var item in info.otherCamps)
        {
            score += ":" + item.score;
        }
        return score;
    }

    private void SetBattleData()
    {
        // Stats are read from the player's own member entry in their camp.
        Message.BattleRoleInfo data = GetSelfInfo();
        setText("txt_killCount", data.touchCount.ToString());
        setText("txt_rescueCount", data.helpCount.ToString());
        setText("txt_besiegeCount", data.lockCount.ToString());
        setText("txt_beSavedCount", data.unLockCount.ToString());
        setText("txt_firePowerCount", data.busyCount.ToString());
        getGameobject("obj_battleData").SetActive(true);
        // The reward panel only shows when there is at least one reward; each reward gets its own
        // cloned cell.
        getGameobject("obj_reward").SetActive(data.reward.Count != 0);

        foreach (var item in data.reward)
        {
            CreateRewardItem().SetInfo(item);
        }
        if (data.reward.Count == 0)
        {
            // 重置 按钮动画时间（没有奖励的话,时间提前）
            TweenPosition battleTween = getComponent<TweenPosition>("obj_battleData");
            TweenPosition optTween = getComponent<TweenPosition>("obj_optButton");
            // Without rewards the button tween starts earlier by the battle panel's delay, e.g.
            // delays of 0.5 and 1.5 leave the buttons at 1.0.
            optTween.delay -= battleTween.delay;
        }
        getGameobject("obj_optButton").SetActive(true);
    }

    private BattleRewardItem CreateRewardItem()
    {
        // Clones the template and wraps it; SetInfo then fills icon, count and name.
        UIInterface ui = GameObject.Instantiate(rewardItem);
        ui.transform.setParentReset(rewardItem.transform);
        BattleRewardItem item = new BattleRewardItem(ui);
        return item;

    }

    /// <summary>
    /// Wraps one cloned reward cell; the item id is looked up in the item table for icon and name.
    /// </summary>
    class BattleRewardItem : UIInterfaceItem
    {
        public BattleRewardItem(UIInterface ins) : base(ins) {  }
        public void SetInfo(Message.BattleRoleInfo.BattleItemInfo info)
        {
            t_itemBean itemBean = BeanFactory.getItemBean(info.itemId);
            setImage("img_icon", itemBean.t_icon);
            setText("txt_count", info.count.ToString());
            setText("txt_name", itemBean.t_name);
        }
    }

    /// <summary>
    /// Returns the player's own entry in their camp, or null when the camp does not list the player.
    /// </summary>
    private Message.BattleRoleInfo GetSelfInfo()
    {
        var list = info.selfCamp;
        long roleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        foreach (var item in list.members)
        {
            if (item.roleId == roleId)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// 再来一局
    /// </summary>
    private void OnClickResrart()
    {
        // Play again follows the finished battle's fight type: teams restart the team, challenges
        // repeat the same challenge id, and the guide map requests a random match.
        int type = SingletonTemplate<FightService>.Singleton.mapBattleInfo.getProperty().type;
        ReqFightType fightType = (ReqFightType)type;
        switch (fightType)
        {
            case ReqFightType.Team:
                SingletonTemplate<TeamService>.Singleton.reqStartTeam(true);
                break;
            case ReqFightType.Challenge:
                SingletonTemplate<ChallengeService>.Singleton.reqStartChallenge(info.challengeId);
                break;
            // 新手关
            case ReqFightType.GuideMap:
                SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Random);
                break;
            default:
                // 机器人匹配，组队也在这
                SingletonTemplate<MapService>.Singleton.reqMatch(fightType);
                break;
        }
    }

    /// <summary>
    /// 分享
    /// </summary>
    private void OnClickShare()
    {
        if (BeanFactory.getGlobalBean(1113) == null)
        {
            return;
        }
        // The global entry's string parameter is split on ';' and its first three parts are passed
        // to the share call.
        string[] sp2 = BeanFactory.getGlobalBean(1113).t_string_param.split(';');
        SingletonTemplate<ShareMrg>.Singleton.shareToSinaWeiBo(sp2[0], sp2[1], sp2[2]);
    }

    private void OnClickjJesuaType2()
    {
        // Back to the outline view; the visible button now switches to detail.
        getGameobject("btn_jiesuaType1").SetActive(true);
        getGameobject("btn_jiesuaType2").SetActive(false);
        hideSpecialChildWindow("WindowJiesuanDetail");
        openSpecialChildWindow("WindowJiesuanOutline", info);
    }

    private void OnClickjJesuaType1()
    {
        // Switches to the detail view and shows the button that returns to the outline.
        getGameobject("btn_jiesuaType1").SetActive(false);
        getGameobject("btn_jiesuaType2").SetActive(true);
        hideSpecialChildWindow("WindowJiesuanOutline");
        openSpecialChildWindow("WindowJiesuanDetail", info);
    }
    
    private void OnClickReturnHall()
    {
        int type = SingletonTemplate<FightService>.Singleton.mapBattleInfo.getProperty().type;
        ReqFightType fightType = (ReqFightType)type;
        // Robot and challenge modes return through the loading screen with WindowPVE as the window
        // to open; every other mode loads UIScene in the Main state directly.
        switch (fightType)
        {
            case ReqFightType.SoloRobot:
            case ReqFightType.TeamRobot:
            case ReqFightType.ChaosFightRobot:
            case ReqFightType.Challenge:
                Hashtable table = new Hashtable();
                table.Add("ui", WinNames.WindowPVE);
                SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, table);
                break;
            default:
                SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
                break;
        }
    }
}
