/*
 * Throws each target in the server's damage list to its target position. Obstacles are lifted off
 * the map and actors enter the Skill state, then a tween moves each one at param2 units per
 * second. On arrival obstacles are placed back at the new cell with their area redrawn, and actors
 * return to Idle. The skill itself ends after the sing time, whether or not the tweens have
 * finished.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;
using DG.Tweening;

public class SkillBlowUp : Skill
{
    private float speed;

    public SkillBlowUp(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
        base.Use(null);
        speed = mSkillBean.param2;

        ResUseSkill res = mParam as ResUseSkill;
        List<SkillEffect> damages = res.damages;
        foreach (SkillEffect effect in damages)
        {
            BlowUpObject(effect);
        }

        // Sing time is configured in milliseconds; 1500 becomes a 1.5 s delay before UseEnd.
        float singTime = mSkillBean.t_SingTime / 1000f;
        CoroutineManager.Singleton.delayedCall(singTime, () =>
        {
            UseEnd();
        });
    }

    private void BlowUpObject(SkillEffect s)
    {
        // Ids are looked up among obstacles first, then players; ids found in neither are skipped.
        ActorBase ab = SingletonTemplate<MapManager>.Singleton.GetObstacleById(s.id);
        if (ab == null)
            ab = SingletonTemplate<PlayerManager>.Singleton.getPlayer(s.id);

        if (ab == null)
            return;

        Vector3 target = Vector3.zero;
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(s.targetPos, ref target);

        if (ab is PopoObstacle)
        {
            PopoObstacle po = ab as PopoObstacle;
            // The obstacle's area is cleared and it is removed from the map before it flies, so
            // its old cell is free during the move.
            po.ClearArea();
            SingletonTemplate<MapManager>.Singleton.RemoveObstacle(po);
        }
        else if (ab is Actor)
        {
            (ab as Actor).changeState(ActorState.Skill, null);
        }

        Transform t = ab.TransformExt;
        float distance = Vector3.Distance(t.position, target);
        // Keeps the speed constant: distance 4 at speed 2 gives a 2 s tween.
        float duration = distance / speed;
        Tweener tweener = t.DOMove(target, duration, false);
        tweener.OnComplete(() =>
        {
            BlowUpComplete(ab, s.targetPos);
        });
    }

    private void BlowUpComplete(ActorBase ab, Vec3 vec3)
    {
        if (ab is PopoObstacle)
        {
            PopoObstacle po = ab as PopoObstacle;
            po.ClearArea();
            // The server target's x and z are truncated to grid cells; (3.5, 0, 7.5) becomes cell
            // (3, 7).
            po.ResetPoint((int)vec3.x, (int)vec3.z);
            SingletonTemplate<MapManager>.Singleton.AddObstacle(po);
            SingletonTemplate<MapManager>.Singleton.popoManager.RedrawPopoAttackArea(po);
        }
        else if (ab is Actor)
        {
            (ab as Actor).changeState(ActorState.Idle, null);
        }
    }

    protected override bool StartUseSkillState()
    {
        return false;
    }
}
