/*
 * Client-side battle networking: request methods build protocol messages and hand them to
 * sendMessage, and initService binds one private handler to each server reply type. Each handler
 * deserializes its reply and either publishes it through one of the public XProperty fields for
 * listeners or looks up the affected actor through PlayerManager or MapManager and drives it
 * directly. Replies naming an actor the client cannot find are dropped without error. Deaths from
 * bomb, skill and attack replies all go through PlayerDie, and HP, MP and bubble-count syncs go
 * through setPlayerProperty. Handlers only receive replies after initService has registered them.
 */
using Data.Beans;
using Message;
using System.Collections.Generic;
using UnityEngine;
using ServerReplyHandler = QFramework.Common.CrossThreadQueue.ServerReplyHandler;

/// <summary>
/// 战斗协议管理
/// </summary>
public class FightService : BaseService<FightService>
{
    /// <summary>
    /// Latest count from ResSynPopoCount; the same value is also written into the local player's
    /// PopNum property.
    /// </summary>
    public XProperty<int> popNum;
    /// <summary>
    /// Holds the most recent ResUpdateBattleInfo reply, replaced by each new one.
    /// </summary>
    public XProperty<ResUpdateBattleInfo> scoreData;
    /// <summary>
    /// 下发的战斗信息
    /// </summary>
    public XProperty<ResMapBattleInfo> mapBattleInfo;
    /// <summary>
    /// 使用战斗道具指令信息
    /// </summary>
    public XProperty<ResBattleUseItemRes> battleItemInfo;
    /// <summary>
    /// 退出游戏
    /// </summary>
    public XProperty<ResQuitFightRes> quitFight;


    /// <summary>
    /// Every XProperty is created here, so the fields are non-null before initService runs or any
    /// handler writes to them.
    /// </summary>
    public FightService()
    {
        popNum = new XProperty<int>();
        scoreData = new XProperty<ResUpdateBattleInfo>();
        mapBattleInfo = new XProperty<ResMapBattleInfo>();
        battleItemInfo = new XProperty<ResBattleUseItemRes>();
        quitFight = new XProperty<ResQuitFightRes>();
    }

    public override void initService()
    {
        base.initService();
        // Each pair removes and then adds a handler for one reply type. Delegates built from the
        // same instance method compare equal in C#, so if removal matches by delegate equality,
        // initService can run again without registering a handler twice.
        this.removeMsgReceiver<ResMove>(new ServerReplyHandler(resActorMove));
        this.addMsgReceiver<ResMove>(new ServerReplyHandler(resActorMove));
        this.removeMsgReceiver<ResStopMove>(new ServerReplyHandler(resStopMove));
        this.addMsgReceiver<ResStopMove>(new ServerReplyHandler(resStopMove));
        this.removeMsgReceiver<ResCreateItem>(new ServerReplyHandler(resCreatItem));
        this.addMsgReceiver<ResCreateItem>(new ServerReplyHandler(resCreatItem));
        this.removeMsgReceiver<ResUseSkill>(new ServerReplyHandler(resUseSkill));
        this.addMsgReceiver<ResUseSkill>(new ServerReplyHandler(resUseSkill));
        this.removeMsgReceiver<ResCreatePop>(new ServerReplyHandler(resCreatPop));
        this.addMsgReceiver<ResCreatePop>(new ServerReplyHandler(resCreatPop));
        this.removeMsgReceiver<ResBombDame>(new ServerReplyHandler(resBoomSakalaka));
        this.addMsgReceiver<ResBombDame>(new ServerReplyHandler(resBoomSakalaka));
        this.removeMsgReceiver<ResBeSaved>(new ServerReplyHandler(resBeSaved));
        this.addMsgReceiver<ResBeSaved>(new ServerReplyHandler(resBeSaved));
        this.removeMsgReceiver<ResBeAttact>(new ServerReplyHandler(resBeAttact));
        this.addMsgReceiver<ResBeAttact>(new ServerReplyHandler(resBeAttact));
        this.removeMsgReceiver<ResBattleUseItemRes>(new ServerReplyHandler(resBattleUseItem));
        this.addMsgReceiver<ResBattleUseItemRes>(new ServerReplyHandler(resBattleUseItem));
        this.removeMsgReceiver<ResQuitFightRes>(new ServerReplyHandler(resQuitFight));
        this.addMsgReceiver<ResQuitFightRes>(new ServerReplyHandler(resQuitFight));
        this.removeMsgReceiver<ResSynHP>(new ServerReplyHandler(resSynHp));
        this.addMsgReceiver<ResSynHP>(new ServerReplyHandler(resSynHp));
        this.removeMsgReceiver<ResSynMP>(new ServerReplyHandler(resSynMp));
        this.addMsgReceiver<ResSynMP>(new ServerReplyHandler(resSynMp));
        this.removeMsgReceiver<ResSynRoleSpeed>(new ServerReplyHandler(resSynRoleSpeed));
        this.addMsgReceiver<ResSynRoleSpeed>(new ServerReplyHandler(resSynRoleSpeed));
        this.removeMsgReceiver<ResSynPopoCount>(new ServerReplyHandler(resSynPopoCount));
        this.addMsgReceiver<ResSynPopoCount>(new ServerReplyHandler(resSynPopoCount));
        this.removeMsgReceiver<ResRelive>(new ServerReplyHandler(resRelive));
        this.addMsgReceiver<ResRelive>(new ServerReplyHandler(resRelive));
        this.removeMsgReceiver<ResAddBuff>(new ServerReplyHandler(resAddBuff));
        this.addMsgReceiver<ResAddBuff>(new ServerReplyHandler(resAddBuff));
        this.removeMsgReceiver<ResRemoveBuff>(new ServerReplyHandler(resRemoveBuff));
        this.addMsgReceiver<ResRemoveBuff>(new ServerReplyHandler(resRemoveBuff));
        this.removeMsgReceiver<ResCreateEffect>(new ServerReplyHandler(resCreatEffect));
        this.addMsgReceiver<ResCreateEffect>(new ServerReplyHandler(resCreatEffect));
        this.removeMsgReceiver<ResRemoveObject>(new ServerReplyHandler(resRemoveObject));
        this.addMsgReceiver<ResRemoveObject>(new ServerReplyHandler(resRemoveObject));
        this.removeMsgReceiver<ResUseThrowSkill>(new ServerReplyHandler(resUseThrowSkill));
        this.addMsgReceiver<ResUseThrowSkill>(new ServerReplyHandler(resUseThrowSkill));
        this.removeMsgReceiver<ResSkillBumpTarget>(new ServerReplyHandler(resSkillBumpTarget));
        this.addMsgReceiver<ResSkillBumpTarget>(new ServerReplyHandler(resSkillBumpTarget));
        this.removeMsgReceiver<ResDropItem>(new ServerReplyHandler(resDropItem));
        this.addMsgReceiver<ResDropItem>(new ServerReplyHandler(resDropItem));
        this.removeMsgReceiver<ResPickDropItem>(new ServerReplyHandler(resPickDropItem));
        this.addMsgReceiver<ResPickDropItem>(new ServerReplyHandler(resPickDropItem));
        this.removeMsgReceiver<ResUpdateBattleInfo>(new ServerReplyHandler(resUpdateBattleInfo));
        this.addMsgReceiver<ResUpdateBattleInfo>(new ServerReplyHandler(resUpdateBattleInfo));
        this.removeMsgReceiver<ResMapBattleInfo>(new ServerReplyHandler(resMapBattleInfo));
        this.addMsgReceiver<ResMapBattleInfo>(new ServerReplyHandler(resMapBattleInfo));
		this.removeMsgReceiver<ResNoticePorpertyMax>(new ServerReplyHandler(resNoticePorpertyMax));
		this.addMsgReceiver<ResNoticePorpertyMax>(new ServerReplyHandler(resNoticePorpertyMax));
		// ResNoticeRandomDrop is routed to resNotice, not to a handler named after the message.
		this.removeMsgReceiver<ResNoticeRandomDrop>(new ServerReplyHandler(resNotice));
		this.addMsgReceiver<ResNoticeRandomDrop>(new ServerReplyHandler(resNotice));
    }

	private void resNotice(RMessage rMsg)
	{
		ResNoticeRandomDrop res = rMsg.deserialize<ResNoticeRandomDrop>();
		// The whole drop list goes to the map props manager in one batch call.
		SingletonTemplate<MapManager>.Singleton.mapPropsManager.BatchCreateProps(res.drops);
	}

	private void resNoticePorpertyMax(RMessage rMsg)
	{
		ResNoticePorpertyMax res = rMsg.deserialize<ResNoticePorpertyMax>();
		// Applied to MainPlayer, and only the type field of the reply is read.
		SingletonTemplate<PlayerManager>.Singleton.MainPlayer.NoticePorpertyMax(res.type);
	}
	/// <summary>
	/// 地图信息下发
	/// </summary>
	/// <param name="rMsg"></param>
	private void resMapBattleInfo(RMessage rMsg) {
        // The flag is set before setProperty, so anything setProperty triggers already sees it as
        // true.
        BattingData.macthOver = true;
        ResMapBattleInfo res = rMsg.deserialize<ResMapBattleInfo>();
        mapBattleInfo.setProperty(res);
    }

    /// <summary>
    /// 战报信息下发
    /// </summary>
    /// <param name="rMsg"></param>
    private void resUpdateBattleInfo(RMessage rMsg)
    {
        ResUpdateBattleInfo res = rMsg.deserialize<ResUpdateBattleInfo>();
        scoreData.setProperty(res);
    }

    /// <summary>
    /// 请求玩家移动
    /// </summary>
    /// <param name="nowVer"></param>
    /// <param name="dir"></param>
    public void reqActorMove(Vec3 nowVer,Vec3 dir)
    {
        // Only sends the position and direction as given; nothing moves locally here.
        ReqMove msg = new ReqMove();
        msg.curVec = nowVer;
        msg.dir = dir;
        this.sendMessage(msg);
    }

    private void resActorMove(RMessage msg)
    {
        ResMove res = msg.deserialize<ResMove>();

        // Move replies for the local role are ignored, so only other players are moved by this
        // handler.
        if (res.roleId == PlayerInfo.Singleton.roleId)
        {
            return;
        }
        // The as cast yields null for any actor that is not a NetPlayer, and the check below drops
        // those.
        NetPlayer actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId) as NetPlayer;
        if (actor == null)
        {
            return;
        }
        Vector3 curPos = Vector3.zero;
        // The server coordinate is converted into a world position by MapManager.
        MapManager.Singleton.ServerPointToPosition(res.curVec, ref curPos);
        // Only x and z are kept, truncated to int toward zero; for example a dir of (1.0, 0, -0.7)
        // becomes MapPoint(1, 0).
        MapPoint dir = new MapPoint((int)res.dir.x, (int)res.dir.z) ;
        actor.StartMove(dir,curPos);
    }

    /// <summary>
    /// 请求玩家停止移动
    /// </summary>
    public void reqStopMove(Vec3 stopV3)
    {
        ReqStopMove msg = new ReqStopMove();
        msg.vec = stopV3;
        this.sendMessage(msg);
    }

    private void resStopMove(RMessage msg)
    {
        // Unlike move replies, stop replies are applied to any known actor, including the local
        // one, using the server's stop position.
        ResStopMove res = msg.deserialize<ResStopMove>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null)
        {
            return;
        }
        Vector3 curPos = Vector3.zero;
        MapManager.Singleton.ServerPointToPosition(res.curVec, ref curPos);
        actor.stopMove(curPos);
    }

    /// <summary>
    /// 申请炸泡泡
    /// </summary>
    public void reqCreatBomm() {
        ReqCreateBomB request = new ReqCreateBomB();
        this.sendMessage(request);
    }

    /// <summary>
    /// Bubbles named in bombIds are removed first, then each damage entry is resolved. A known
    /// player either dies through PlayerDie or gets PopoAttack with belock and x, y. Any other id
    /// is looked up as a map object, which is removed only when die is set; map objects that
    /// survive get no reaction.
    /// </summary>
    private void resBoomSakalaka(RMessage msg) {
        ResBombDame res = msg.deserialize<ResBombDame>();
        //清除泡泡
        MapManager.Singleton.popoManager.PopoBomb(res.bombIds);
        //处理伤害
        foreach (DamageData damageData in res.damages) {
            Actor self = PlayerManager.Singleton.getPlayer(damageData.id);
            if (self != null) {
                if (damageData.die) {
                    PlayerDie(damageData.id, damageData.destroy);
                    // Skips the hit reaction for a player who dies from this damage.
                    continue;
                }
                self.PopoAttack(damageData.belock, damageData.x, damageData.y);
            }                
            else
            {
                // Ids not found among players are looked up among the map's obstacles and actors.
                ActorBase actor = MapManager.Singleton.GetObstacleById<ActorBase>(damageData.id);
                if(actor != null && damageData.die)
                {
					// An ObstacleBase is removed through RemoveObstacle and any other ActorBase
					// through RemoveActorObject; destoryMe is called on the object in both cases.
					if(actor is ObstacleBase)
					{
						MapManager.Singleton.RemoveObstacle(actor as ObstacleBase);
					}
					else
					{
                    	MapManager.Singleton.RemoveActorObject(actor);
					}
                    actor.destoryMe();
                }
            }
        }
    }

    private void resCreatItem(RMessage msg)
    {
        ResCreateItem res = msg.deserialize<ResCreateItem>();
    }

    private void resCreatPop(RMessage msg)
    {
        ResCreatePop res = msg.deserialize<ResCreatePop>();
        // The server position is converted to world space before the bubble is created there.
        Vector3 target = new Vector3();
        MapManager.Singleton.ServerPointToPosition(res.vec,ref target);
        // resourceId stays 0 unless decorateId is nonzero and a t_mapObsBean exists for it. For
        // example, decorateId 0 passes 0, and a known decorateId passes that bean's resId.
        int resourceId = 0;
        if (res.decorateId != 0)
        {
            t_mapObsBean bean = BeanFactory.getMapObsBean(res.decorateId);
            if (bean != null)
            {
                resourceId = bean.resId;
            }
        }
        MapManager.Singleton.popoManager.CreatePopo(target, res.id, res.itemId, res.power,resourceId);
    }

    public void reqSkillBumpTarget(int skillId, long targetId, Vec3 targetPos)
    {
        // Sends the skill id, the target id and the target position unchanged.
        ReqSkillBumpTarget msg = new ReqSkillBumpTarget();
        msg.skillId = skillId;
        msg.targetId = targetId;
        msg.targetPos = targetPos;
        this.sendMessage(msg);
    }

    private void resSkillBumpTarget(RMessage msg)
    {
        ResSkillBumpTarget res = msg.deserialize<ResSkillBumpTarget>();
        Actor owner = PlayerManager.Singleton.getPlayer(res.roleId);
        if (owner == null)
        {
            return;
        }
        // The whole reply goes to the owning role's skillManager; a roleId with no known actor is
        // dropped.
        owner.skillManager.SkillBumpTarget(res);
    }


    /// <summary>
    /// 释放技能
    /// </summary>
    /// <param name="skillId"></param>
    /// <param name="dir"></param>
    /// <param name="startPos"></param>
    /// <param name="movePos"></param>
    public void reqUseSkill(int skillId, Vec3 dir, Vec3 startPos, List<Vec3> movePos = null)
    {
        // movePos is optional: when it is null, nothing is added to msg.movePos; otherwise its
        // entries are appended in order.
        ReqUseSkill msg = new ReqUseSkill();
        msg.skillId = skillId;
        msg.dir = dir;
        msg.startPos = startPos;
        if (movePos != null)
        {
            msg.movePos.AddRange(movePos);
        }
        this.sendMessage(msg);
    }


    private void resUseSkill(RMessage msg)
    {
        ResUseSkill res = msg.deserialize<ResUseSkill>();
        // Deaths are processed before changeActorState, so victims are already killed when the
        // caster's skill is applied. Entries without die are not handled here;
        // skillManager.UseSkill receives the full reply, damages included.
        foreach (SkillEffect skillEffect in res.damages)
        {
            if (skillEffect.die)
            {
                Actor self = SingletonTemplate<PlayerManager>.Singleton.getPlayer(skillEffect.id);
                if (self != null)
                {
                    PlayerDie(skillEffect.id, skillEffect.destroy);
                }
            }
        }
        changeActorState(res);
    }

    private void changeActorState(ResUseSkill res)
    {
        // A skill from a caster this client does not know is dropped.
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null)
        {
            return;
        }
        // The caster's skillManager receives the skill id and the whole reply.
        actor.skillManager.UseSkill(res.skillId, res);
        if (res.roleId == PlayerInfo.Singleton.roleId)
        {
            // Event 101024 carries the skill id and is dispatched only when the local player cast
            // the skill.
            GED.Singleton.ED.dispatchEvent(101024, res.skillId);
        }
    }

    private void resBeSaved(RMessage rMsg)
    {
        ResBeSaved res = rMsg.deserialize<ResBeSaved>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor != null)
        {
            // Roles with no known actor are ignored.
            actor.BeSaved();
        }
    }

    private void resBeAttact(RMessage rMsg)
    {
        ResBeAttact res = rMsg.deserialize<ResBeAttact>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null)
        {
            return;
        }
        // A fatal hit goes through PlayerDie and skips the hit reaction; otherwise the target
        // position is converted and passed to BeAttact.
        if (res.die)
        {
            PlayerDie(res.roleId, res.destroy);
            return;
        }
        Vector3 targetPos = new Vector3();
        MapManager.Singleton.ServerPointToPosition(res.targetPos, ref targetPos);
        actor.BeAttact(targetPos);
    }

    private void PlayerDie(long roleId, bool isDestroy)
    {
        // The actor is looked up again here, so callers can pass only an id; an unknown id does
        // nothing.
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(roleId);
        if (actor == null)
        {
            return;
        }
        // isDestroy selects between selfKill() and selfKill(true).
        if (!isDestroy)
        {
            actor.selfKill();
        }
        else
        {
            actor.selfKill(true);
        }
    }

    private void resSynHp(RMessage msg)
    {
        ResSynHP res = msg.deserialize<ResSynHP>();
        // MaxHP is written before HP, so any handling of the HP write already sees the new
        // maximum.
        setPlayerProperty(res.roleId, ActorPropertyType.MaxHP, res.maxHp);
        setPlayerProperty(res.roleId, ActorPropertyType.HP, res.curHp);
    }

    private void resSynMp(RMessage msg)
    {
        ResSynMP res = msg.deserialize<ResSynMP>();
        // The maximum is written before the current value, in the same order as the HP sync.
        setPlayerProperty(res.roleId, ActorPropertyType.MaxMP, res.maxMp);
        setPlayerProperty(res.roleId, ActorPropertyType.MP, res.curMp);
        if (res.roleId == PlayerInfo.Singleton.roleId)
        {
            // Event 101026 carries the current MP and is dispatched only for the local role.
            GED.Singleton.ED.dispatchEvent(101026, res.curMp);
        }
    }

    private void resSynPopoCount(RMessage msg)
    {
        ResSynPopoCount res = msg.deserialize<ResSynPopoCount>();
        // No role id is read: the count is published through popNum and written to the local
        // player's PopNum.
        popNum.setProperty(res.popoCount);
        setPlayerProperty(PlayerInfo.Singleton.roleId, ActorPropertyType.PopNum, res.popoCount);        
    }

    private void resSynRoleSpeed(RMessage msg)
    { 
        ResSynRoleSpeed res = msg.deserialize<ResSynRoleSpeed>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null)
        {
            return;
        }
        // Speed from the reply is applied to any known role, the local one included.
        actor.SetCurSpeed(res.speed);
    }

    private void resRelive(RMessage msg)
    {
        ResRelive res = msg.deserialize<ResRelive>();
        // setPlayerProperty does its own lookup, so for an unknown role these two writes are
        // no-ops before the return below.
        setPlayerProperty(res.roleId, ActorPropertyType.MaxHP, res.maxHp);
        setPlayerProperty(res.roleId, ActorPropertyType.HP, res.curHp);
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null)
        {
            return;
        }
        // The revive sequence is: Revive state, voice 2007, then a move to the server's revive
        // point.
        actor.changeState(ActorState.Revive);
        actor.playVoice(2007);
        Vector3 targetPos = Vector3.zero;
        // The reply's x and y become the x and z of a ground point with y 0; for example x = 3, y
        // = 5 gives Vec3(3, 0, 5).
        MapManager.Singleton.ServerPointToPosition(new Vec3() { x = res.x, y = 0, z = res.y },ref targetPos);
        actor.moveToTarget(targetPos);
    }

    /// <summary>
    /// Shared by the sync handlers: looks up the role and sets one property, or does nothing when
    /// the role is unknown.
    /// </summary>
    private void setPlayerProperty(long roleID, ActorPropertyType type, int value)
    {
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(roleID);
        if (actor == null)
        {
            return;
        }
        actor.setProperty(type, value);
    }

    /// <summary>
    /// 添加buff
    /// </summary>
    /// <param name="msg"></param>
    private void resAddBuff(RMessage msg)
    {
        ResAddBuff res = msg.deserialize<ResAddBuff>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null)
        {
            return;
        }
        // The buff id is passed to the actor's buffManager; unknown roles are ignored.
        actor.buffManager.AddBuff(res.buffId);
    }

    private void resRemoveBuff(RMessage msg)
    {
        ResRemoveBuff res = msg.deserialize<ResRemoveBuff>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null)
        {
            return;
        }
        // Removal mirrors resAddBuff and uses the same buff id from the reply.
        actor.buffManager.RemoveBuff(res.buffId);
    }

    private void resCreatEffect(RMessage msg)
    {
        ResCreateEffect res = msg.deserialize<ResCreateEffect>();
        // This overload of ServerPointToPosition returns the converted position instead of filling
        // a ref argument.
        Vector3 target = MapManager.Singleton.ServerPointToPosition(res.pos);
        // A fixed effect is created at that point with the server's effect id and resource id.
        EffectCreatorManager.Singleton.CreateSingleFixedEffect(res.id, res.resourceId, target);
    }

    private void resRemoveObject(RMessage msg)
    {
        ResRemoveObject res = msg.deserialize<ResRemoveObject>();
        // Any map object with this id is destroyed through MapManager.
        MapManager.Singleton.DestroyMapObject(res.id);
    }

    /// <summary>
    /// 申请投掷
    /// </summary>
    /// <param name="skillid"></param>
    /// <param name="target"></param>
    /// <param name="itemid"></param>
    public void reqUseThrowSkill(int skillid,Vec3 target,int itemid = -1)
    {
        
    }

    private void resUseThrowSkill(RMessage msg)
    {
        ResUseThrowSkill res = msg.deserialize<ResUseThrowSkill>();
    }

    /// <summary>
    /// 申请战斗使用道具
    /// </summary>
    /// <param name="itemId"></param>
    public void reqBattleUesItem(int itemId)
    {
        // Only the item id is sent; the reply is published through battleItemInfo by
        // resBattleUseItem.
        ReqBattleUseItem req = new ReqBattleUseItem();
        req.itemId = itemId;
        this.sendMessage(req);
    }

    private void resBattleUseItem(RMessage msg)
    {
        ResBattleUseItemRes res = msg.deserialize<ResBattleUseItemRes>();
        battleItemInfo.setProperty(res);
    }

    private void resDropItem(RMessage msg)
    {
        ResDropItem res = msg.deserialize<ResDropItem>();
        // A map prop is created from the drop's id, itemId, point and pos.
        MapManager.Singleton.mapPropsManager.CreatorMapProp(res.id,res.itemId,res.point,res.pos,false);
    }

    private void resPickDropItem(RMessage msg)
    {
        ResPickDropItem res = msg.deserialize<ResPickDropItem>();
        // The prop with this id is handed to PickDrop together with the picking role.
        MapManager.Singleton.mapPropsManager.PickDrop(res.id, res.roleId);
    }

    /// <summary>
    /// 提前退出地下城请求
    /// </summary>
    public void reqQuitFight()
    {
        // The reply arrives in resQuitFight and is published through quitFight.
        ReqQuitFight req = new ReqQuitFight();
        sendMessage(req);
    }

    /// <summary>
    /// 提前退出地下城返回
    /// </summary>
    /// <param name="msg"></param>
    private void resQuitFight(RMessage msg)
    {
        ResQuitFightRes res = msg.deserialize<ResQuitFightRes>();
        quitFight.setProperty(res);
    }

    /// <summary>
    /// 退出引导
    /// </summary>
    public void reqQuitGuide()
    {
        // No reply type for this request is registered in initService.
        ReqQuitGuide req = new ReqQuitGuide();
        sendMessage(req);
    }
}
