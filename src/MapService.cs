/*
 * Connects the server's matchmaking and map-loading messages to the client. initService attaches
 * one handler per reply type. Each handler decodes its RMessage and then does one of three things:
 * publishes it through a public obs_ property, hands it to another singleton, or runs a stored
 * callback. The req methods build request messages and send them. reqCancelMatch stores its
 * callback under the ReqCancelMatch type so that resCancelMatchRes can run it when the reply
 * arrives. Replies are handled only after initService has attached the handlers.
 */
using Message;
using System;
using UnityEngine;

public class MapService : BaseService<MapService>
{
    /// <summary>
    /// One property per published reply type; in this class, only the handler for that type calls
    /// setProperty on it.
    /// </summary>
    public XProperty<ResMatchRoles> obs_resMatchRoles = new XProperty<ResMatchRoles>();
    public XProperty<ResAddMatchRole> obs_resAddMatchRole = new XProperty<ResAddMatchRole>();
    public XProperty<ResRemoveMatchRole> obs_resRemoveMatchRole = new XProperty<ResRemoveMatchRole>();
    public XProperty<ResMapAllInfo> obs_resMapAllInfo = new XProperty<ResMapAllInfo>();
    public XProperty<ResLoadMapState> obs_resLoadMapState = new XProperty<ResLoadMapState>();
    public XProperty<ResStartBattle> obs_resStartBattle = new XProperty<ResStartBattle>();
    public XProperty<ResSelectHeroRes> obs_resSelectHeroRes = new XProperty<ResSelectHeroRes>();
    /// <summary>
    /// Set by resSelectBattleItemRes, even though the field name says Item rather than BattleItem.
    /// </summary>
    public XProperty<ResSelectBattleItemRes> obs_resSelectItemRes = new XProperty<ResSelectBattleItemRes>();
    public XProperty<ResGameOverRemainTime> obs_resGameOverRemainTime = new XProperty<ResGameOverRemainTime>();
    public XProperty<ResSendMatchRemain5> obs_resSendMatchRemain5 = new XProperty<ResSendMatchRemain5>();
    

    public int challengeId = 0;

    public override void initService()
    {

        // The base setup runs before any receivers are attached.
        base.initService();

        // Each handler is removed before it is added, so calling initService again leaves one
        // registration per type rather than two.
        removeMsgReceiver<ResMatchRoles>(resMatchRoles);
        addMsgReceiver<ResMatchRoles>(resMatchRoles);

        // This reply has no obs_ property; its handler only runs the callback stored by
        // reqCancelMatch.
        removeMsgReceiver<ResCancelMatchRes>(resCancelMatchRes);
        addMsgReceiver<ResCancelMatchRes>(resCancelMatchRes);

        removeMsgReceiver<ResAddMatchRole>(resAddMatchRole);
        addMsgReceiver<ResAddMatchRole>(resAddMatchRole);

        removeMsgReceiver<ResRemoveMatchRole>(resRemoveMatchRole);
        addMsgReceiver<ResRemoveMatchRole>(resRemoveMatchRole);


        removeMsgReceiver<ResMapAllInfo>(resMapAllInfo);
        addMsgReceiver<ResMapAllInfo>(resMapAllInfo);

        removeMsgReceiver<ResLoadMapState>(resLoadMapState);
        addMsgReceiver<ResLoadMapState>(resLoadMapState);

        removeMsgReceiver<ResStartBattle>(resStartBattle);
        addMsgReceiver<ResStartBattle>(resStartBattle);

        removeMsgReceiver<ResSelectHeroRes>(resSelectHeroRes);
        addMsgReceiver<ResSelectHeroRes>(resSelectHeroRes);

        removeMsgReceiver<ResSelectBattleItemRes>(resSelectBattleItemRes);
        addMsgReceiver<ResSelectBattleItemRes>(resSelectBattleItemRes);

        removeMsgReceiver<ResGameOverRemainTime>(resGameOverRemainTime);
        addMsgReceiver<ResGameOverRemainTime>(resGameOverRemainTime);

        // Role add and delete replies go straight to MapLoder and PlayerManager instead of being
        // published.
        removeMsgReceiver<ResAddRole>(resAddRole);
        addMsgReceiver<ResAddRole>(resAddRole);

        removeMsgReceiver<ResDeleteRole>(resDeleteRole);
        addMsgReceiver<ResDeleteRole>(resDeleteRole);

        removeMsgReceiver<ResSendMatchRemain5>(resSendMatchRemain5);
        addMsgReceiver<ResSendMatchRemain5>(resSendMatchRemain5);
        WaitData.Singleton.AddEndWait(103101);
    }

    private void resSendMatchRemain5(RMessage rMsg)
    {
        var msg = rMsg.deserialize<ResSendMatchRemain5>();
        obs_resSendMatchRemain5.setProperty(msg);
    }

    private void resDeleteRole(RMessage rMsg)
    {
        // Role deletions that arrive outside the Battle state are dropped without being decoded.
        if (GameManager.Singleton.CurrentState != GameManager.GameState.Battle) return;
        var msg = rMsg.deserialize<ResDeleteRole>();
        PlayerManager.Singleton.removePlayer(msg.roleId);
    }

    private void resAddRole(RMessage rMsg)
    {
        var msg = rMsg.deserialize<ResAddRole>();
        // Loads one role from the reply rather than reloading the whole map.
        MapLoder.Singleton.LoadSingleMapRole(msg.role);
    }

    private void resGameOverRemainTime(RMessage rMsg)
    {
        ResGameOverRemainTime msg = rMsg.deserialize<ResGameOverRemainTime>();
        obs_resGameOverRemainTime.setProperty(msg);
    }

    private void resSelectBattleItemRes(RMessage rMsg)
    {
        ResSelectBattleItemRes msg = rMsg.deserialize<ResSelectBattleItemRes>();
        obs_resSelectItemRes.setProperty(msg);
    }

    private void resSelectHeroRes(RMessage rMsg)
    {
        var msg = rMsg.deserialize<ResSelectHeroRes>();
        obs_resSelectHeroRes.setProperty(msg);
    }

    private void resMatchRoles(RMessage rMsg)
    {
        ResMatchRoles msg = rMsg.deserialize<ResMatchRoles>();
        obs_resMatchRoles.setProperty(msg);
        // The null and Count checks skip Clear when there is no team list or it is already empty.
        // The list is cleared only after the match result has been published.
        if (TeamService.Singleton.teamList != null && TeamService.Singleton.teamList.Count > 0)
        {
            TeamService.Singleton.teamList.Clear();
        }
    }

    private void resCancelMatchRes(RMessage rMsg)
    {
        // The callback key is the request type, matching the key that reqCancelMatch used in
        // addCallback; the reply's content is never decoded.
        executeCallback<ReqCancelMatch>();
    }

    private void resAddMatchRole(RMessage rMsg)
    {
        ResAddMatchRole msg = rMsg.deserialize<ResAddMatchRole>();
        obs_resAddMatchRole.setProperty((msg));
    }

    private void resRemoveMatchRole(RMessage rMsg)
    {
        ResRemoveMatchRole msg = rMsg.deserialize<ResRemoveMatchRole>();
        obs_resRemoveMatchRole.setProperty((msg));
    }

    private void resMapAllInfo(RMessage rMsg)
    {
        ResMapAllInfo msg = rMsg.deserialize<ResMapAllInfo>();
        obs_resMapAllInfo.setProperty((msg));
        // The event is raised after the property is set and carries only the map id, not the full
        // reply.
        GED.Singleton.ED.dispatchEvent(101079, msg.mapId);
        
    }
    private void resLoadMapState(RMessage rMsg)
    {
        ResLoadMapState msg = rMsg.deserialize<ResLoadMapState>();
        obs_resLoadMapState.setProperty((msg));
    }
    private void resStartBattle(RMessage rMsg)
    {
        ResStartBattle msg = rMsg.deserialize<ResStartBattle>();
        obs_resStartBattle.setProperty((msg));
    }

    #region sent

    public void reqMatch(ReqFightType type)
    {
        // The enum travels as its int value; getFightTypeChinese casts the same int back.
        ReqMatch matchMsg = new ReqMatch() {type = (int) type};

        sendMessage(matchMsg);
    }

    public void reqSelectHero(int heroId,int skinId)
    {
        ReqSelectHero matchMsg = new ReqSelectHero() { heroId = heroId ,skinId=skinId};

        sendMessage(matchMsg);
    }

    public void reqReady(bool isok)
    {
        ReqReady re = new ReqReady() { ready = isok };
        sendMessage(re);
    }

    public void reqCancelMatch(Action action)
    {
        ReqCancelMatch matchMsg = new ReqCancelMatch();
        // The callback is stored before the request is sent, so it is already in place when the
        // reply handler looks it up.
        addCallback<ReqCancelMatch>(action);
        sendMessage(matchMsg);
    }

    public void reqLoadMapState(int amount)
    {
        ReqLoadMapState msg = new ReqLoadMapState() {amount = amount};
        sendMessage(msg);
    }

    public void reqSelectBattleItem(int itemId)
    {
        var msg = new ReqSelectBattleItem();
        msg.modelId = itemId;
        sendMessage(msg);
    }


    /// <summary>
    /// Maps a fight-type int to a display label; the switch has ten named cases and a fallback.
    /// </summary>
    public string getFightTypeChinese(int typeIndex)
    {
        string typeName = string.Empty;

        // Any int that matches none of the listed enum members falls to the default label.
        switch ((ReqFightType)typeIndex)
        {
            case ReqFightType.Random:
                typeName = "随机模式";
                break;
            case ReqFightType.Solo:
                typeName = "1v1匹配";
                break;
            case ReqFightType.Team:
                typeName = "3v3匹配";
                break;
            case ReqFightType.ChaosFight:
                typeName = "4人混战";
                break;
            case ReqFightType.SoloRobot:
                typeName = "1v1人机";
                break;
            case ReqFightType.TeamRobot:
                typeName = "3v3人机";
                break;
            case ReqFightType.ChaosFightRobot:
                typeName = "人机混战";
                break;
            case ReqFightType.KOF:
                typeName = "KOF";
                break;
            case ReqFightType.Rank:
                typeName = "天梯模式";
                break;
            case ReqFightType.Challenge:
                typeName = "挑战模式";
                break;
            default:
                typeName = "未知模式";
                break;

        }
        return typeName;
    }
    #endregion

}
