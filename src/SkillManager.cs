/*
 * Per-actor registry and dispatcher of skills. Skills are built by TemplateFactory and kept by id
 * and in registration order. UseSkill hands the server response to a skill, starts it and records
 * it as the current skill, whose Updata runs on each Update until the end callback clears it.
 * SkillBumpTarget applies a server bump: for Common skills it places the hit obstacle or player at
 * the target, for Push skills it puts an actor into Hurt, and then it removes and destroys any
 * obstacle still found by that id.
 */
using System.Collections.Generic;
using System;
using Message;
using UnityEngine;
using DG.Tweening;

public class SkillManager
{
    private Actor mActor;
    /// <summary>
    /// Set by UseSkill and cleared by the end callback; Update and StopSkill act only on this
    /// skill.
    /// </summary>
    public Skill cutSkill;

    private Dictionary<int,Skill> skills = new Dictionary<int, Skill>();

    /// <summary>
    /// Keeps registration order for GetSkillByIndex and gets an entry on every RegisterSkill call,
    /// including repeated ids and failed creations, which add null.
    /// </summary>
    private List<Skill> skillList = new List<Skill>();

	public SkillManager (Actor actor)
	{
        mActor = actor;
	}

    public void RegisterSkill(int skillId)
    {
        Skill skill = null;

        // An existing non-null skill is reused; a missing or null entry is created anew.
        bool isHave = skills.TryGetValue(skillId, out skill);
        if(isHave)
        {
            if(skill == null)
            {
                skill = TemplateFactory.CreateSkill(skillId, mActor);
            }
        }
        else
        {
            skill = TemplateFactory.CreateSkill(skillId, mActor);
        }

        if(skill != null)
        {
            skills[skillId] = skill;
        }else
        {
            Debug.LogError("技能注册失败ID:" + skillId);
        }

        skillList.Add(skill);
    }

    public Skill GetSkill(int skillId)
    {
        Skill skill = null;
        skills.TryGetValue(skillId,out skill);

        if(skill == null)
        {
            Logger.err("技能未注册:" + skillId);
        }

        return skill;
    }

    public Skill GetSkillByIndex(int index)
    {
        // An index at or beyond the registered count returns null.
        if (skillList.Count <= index)
            return null;
        return skillList[index];
    }

    public void UseSkill(int skillId,ResUseSkill res)
    {
        Skill skill = GetSkill(skillId);
        if(skill == null)
        {
            Debug.LogError("使用技能错误:" + skillId);
            return;
        }

        skill.setParm(res);
        skill.Use(UseSkillEnd);
        cutSkill = skill;
    }

    private void UseSkillEnd(Skill skill)
    {
        cutSkill = null;
    }

    public void StopSkill()
    {
        // Stops only a running skill flagged canStop; CompelStopSkill does not check canStop.
        if (cutSkill != null && cutSkill.IsUse() && cutSkill.canStop)
        {
            cutSkill.Stop();
        }
    }

    public void CompelStopSkill(int skillId)
    {
        Skill skill = GetSkill(skillId);
        if (skill == null)
            return;

        if(skill.IsUse())
            skill.Stop();
    }

    public bool IsUseSkill(int skillId)
    {
        Skill skill = null;
        bool isHave = skills.TryGetValue(skillId, out skill);
        // An unknown id logs an error and reports false.
        if (isHave)
            return skill.IsUse();

        Logger.err("找不到对应的技能是否正在使用 ID:" + skillId);
        return false;
    }

    public bool IsUseSkill()
    {
        foreach(KeyValuePair<int,Skill> kv in skills)
        {
            if (kv.Value.IsUse())
                return true;
        }
        return false;
    }

    public void Update()
    {
        if (cutSkill == null) return;
        cutSkill.Updata();
    }

    public void SkillBumpTarget(ResSkillBumpTarget res)
    {
        Skill skill = GetSkill(res.skillId);
        if(skill == null)
        {
            return;
        }

        ActorBase ab = SingletonTemplate<MapManager>.Singleton.GetObstacleById(res.damage.id);
        if (ab == null)
            ab = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.damage.id);

        if (ab == null)
            return;

        Vector3 target = Vector3.zero;
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(res.damage.targetPos, ref target);

        // Other skill types get no movement here but still reach the obstacle removal below.
        switch (skill.skillType)
        {
            case SkillType.Common:
                FastMoveToTarget(ab, target); break;
            case SkillType.Push:
                RotateMovePlayerToTarget(ab, target); break;
        }

        ObstacleBase obstacle = SingletonTemplate<MapManager>.Singleton.GetObstacleById(res.damage.id);
        if (obstacle != null)
        {
            SingletonTemplate<MapManager>.Singleton.RemoveObstacle(obstacle);
            obstacle.destoryMe();
        }
    }

    private void FastMoveToTarget(ActorBase ab,Vector3 targetPos)
    {
        // The object is moved first; a popo obstacle is then registered again at the cell of its
        // new position and its attack area is redrawn.
        ab.TransformExt.position = targetPos;//移动物体到新位置

        if (ab is PopoObstacle)
        {
            PopoObstacle po = ab as PopoObstacle;
            SingletonTemplate<MapManager>.Singleton.RemoveObstacle(po);

            //重绘炸弹攻击范围
            po.ClearArea();

            MapPoint point = SingletonTemplate<MapManager>.Singleton.PositionToPoint(targetPos);
            po.ResetPoint(point.x,point.y);

            SingletonTemplate<MapManager>.Singleton.popoManager.RedrawPopoAttackArea(po);
            //添加障碍物
            SingletonTemplate<MapManager>.Singleton.AddObstacle(po);
        }
    }

    private void RotateMovePlayerToTarget(ActorBase ab, Vector3 targetPos)
    {
        if (!(ab is Actor))
            return;

        Actor actor = ab as Actor;

        // The target position is the argument of the Hurt state.
        actor.changeState(ActorState.Hurt, targetPos);
    }
}
