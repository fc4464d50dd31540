using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// One of an actor's skills. The client asks the server (ReqUseSkill); the server's answer is set with
/// setParm and played with Use. A skill that ends itself passes no callback to Use; one that passes a
/// callback ends after its sing time.
/// </summary>
public class Skill
{
    protected Actor mActor;
    public t_skillBean mSkillBean;
    protected object mParam;
    public bool canStop = true;

    private bool isUse;
    private float endTime;
    private Action<Skill> useEnd;
    private GameObject effect;

    public int skillId
    {
        get { return mSkillBean.t_id; }
    }

    public SkillType skillType
    {
        get { return (SkillType)mSkillBean.t_skill_type; }
    }

    public Skill(Actor user, t_skillBean bean)
    {
        mActor = user;
        mSkillBean = bean;
    }

    public void setParm(object obj)
    {
        mParam = obj;
    }

    public bool IsUse()
    {
        return isUse;
    }

    /// <summary>
    /// Asks the server to use the skill from the actor's cell, facing its direction; the path is the
    /// skill's own (GetMovePos) in server units.
    /// </summary>
    public void ReqUseSkill()
    {
        MapPoint dir = mActor.GetCurDir();
        Vec3 serverDir = new Vec3() { x = dir.x, y = 0, z = dir.y };
        Vec3 startPos = SingletonTemplate<MapManager>.Singleton.PositionToServerPoint(mActor.TransformExt.position);
        SingletonTemplate<FightService>.Singleton.reqUseSkill(skillId, serverDir, startPos, GetMovePos());
    }

    /// <summary>
    /// The client's path for the skill; null leaves it to the server.
    /// </summary>
    protected virtual List<Vec3> GetMovePos()
    {
        return null;
    }

    public virtual void Use(Action<Skill> useEnd = null)
    {
        this.useEnd = useEnd;
        isUse = true;
        endTime = Time.time + mSkillBean.t_SingTime / 1000f;
        StartUseSkillState();
        playAction();
        playEffect();
        if (mSkillBean.t_sound != 0)
        {
            mActor.playVoice(mSkillBean.t_sound);
        }
    }

    /// <summary>
    /// Puts the caster in the Skill state for the sing time; false when a skill keeps it out.
    /// </summary>
    protected virtual bool StartUseSkillState()
    {
        mActor.changeState(ActorState.Skill, this);
        return true;
    }

    public virtual void UseEnd()
    {
        isUse = false;
        if (mActor.getCurState() == ActorState.Skill)
        {
            mActor.changeState(ActorState.Idle);
        }
        if (useEnd != null)
        {
            Action<Skill> call = useEnd;
            useEnd = null;
            call(this);
        }
    }

    public void Stop()
    {
        UseEnd();
    }

    public void Updata()
    {
        if (isUse && useEnd != null && Time.time >= endTime)
        {
            UseEnd();
        }
    }

    /// <summary>
    /// Snaps the caster to the server's start point and direction.
    /// </summary>
    protected void ResetPosition(Vec3 startPos, Vec3 dir)
    {
        mActor.TransformExt.position = SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(startPos);
        mActor.setDirection(new MapPoint((int)dir.x, (int)dir.z));
    }

    protected void playAction()
    {
        if (mSkillBean.t_action != 0)
        {
            mActor.playAnim(mSkillBean.t_action);
        }
    }

    /// <summary>
    /// The skill effect rides on the caster until DestroyEffect or the next playEffect.
    /// </summary>
    protected void playEffect()
    {
        if (mSkillBean.t_skill_effect == 0)
        {
            return;
        }
        DestroyEffect();
        effect = EffectCreatorManager.Singleton.CreateEffectToTarget(mSkillBean.t_skill_effect, mActor.TransformExt);
    }

    protected void playeGethitEffect(Vector3 pos)
    {
        if (mSkillBean.t_skillGethit_effect == 0)
        {
            return;
        }
        GameObject hit = EffectCreatorManager.Singleton.CreateEffect(mSkillBean.t_skillGethit_effect);
        if (hit != null)
        {
            hit.transform.position = pos;
            Res.Singleton.destroy(hit, 2f);
        }
    }

    protected void DestroyEffect()
    {
        if (effect)
        {
            Res.Singleton.destroy(effect);
        }
        effect = null;
    }
}
