/*
 * Base movement skill. Use records the actor's transform and cell, then StartUse reads the server
 * response, snaps the actor to the server start point if it drifted more than two map units, faces
 * it along the server direction and tweens it to the first move position at the configured speed.
 * Check runs at the start and on every tween update for subclasses. Completion or any early exit
 * calls UseEnd, which also destroys the effect.
 */
using System;
using Data.Beans;
using Message;
using UnityEngine;
using DG.Tweening;

public class SkillSprint : Skill
{
    protected MapPoint actorCurPoint;
    protected Transform t_actor;
    protected Vector3 targetPos;

    public SkillSprint(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
        base.Use(null);
        t_actor = mActor.TransformExt;
        actorCurPoint = SingletonTemplate<MapManager>.Singleton.PositionToPoint(t_actor.position);
        StartUse();
    }

    private void StartUse()
    {
        ResUseSkill res = mParam as ResUseSkill;
        if (res.movePos.Count == 0)
        {
            UseEnd();
            return;
        }

        MapPoint dir = new MapPoint((int)res.dir.x, (int)res.dir.z);
        Vector3 startPos = new Vector3();
        targetPos = Vector3.zero;
        int speed = mSkillBean.t_move_speed;

        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(res.startPos, ref startPos);
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(res.movePos[0], ref targetPos);

        // With unit 1, a 2.5 gap snaps the actor to startPos, while a 1.5 gap keeps its current
        // position.
        if (Vector3.Distance(t_actor.position, startPos) > SingletonTemplate<MapManager>.Singleton.unit * 2)
        {
            t_actor.position = startPos;
        }

        mActor.setDirection(dir);

        // A zero speed would make the float duration infinite, so the actor jumps straight to the
        // target.
        if (speed == 0)
        {
            Logger.err("配置表速度为0 ID:" + skillId);
            t_actor.position = targetPos;
            UseEnd();
            return;
        }

        float distance = Vector3.Distance(t_actor.position, targetPos);
        if (distance == 0f)
        {
            UseEnd();
            return;
        }

        // Distance 6 at speed 3 gives a 2 s tween.
        float duration = distance / speed;
        Tweener tweener = t_actor.DOMove(targetPos, duration, false);
        tweener.OnComplete(OnComplete);
        tweener.OnUpdate(OnUpdate);

        Check();
    }

    private void OnComplete()
    {
        UseEnd();
    }

    private void OnUpdate()
    {
        Check();
    }

    protected virtual void Check()
    {
    }

    public override void UseEnd()
    {
        base.UseEnd();
        DestroyEffect();
    }
}
