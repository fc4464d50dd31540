/*
 * Pulls every obstacle in the server's damage list toward the user. Each obstacle found is taken
 * off the map and given a MoveToTarget component that flies it to the actor at speed 600 and
 * destroys it on arrival. All popo areas are redrawn once after the loop, and the skill ends after
 * the sing time.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

public class SkillGulp : Skill
{
    private float speed = 600f;

    public SkillGulp(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
        base.Use(null);

        ResUseSkill res = mParam as ResUseSkill;
        List<SkillEffect> damages = res.damages;
        foreach (SkillEffect effect in damages)
        {
            ObstacleBase obstacle = SingletonTemplate<MapManager>.Singleton.GetObstacleById(effect.id);
            if (obstacle == null)
                continue;

            if (obstacle is PopoObstacle)
            {
                (obstacle as PopoObstacle).ClearArea();
            }
            // Removed from the map before it moves, so the grid no longer counts it while it
            // flies.
            SingletonTemplate<MapManager>.Singleton.RemoveObstacle(obstacle);

            Transform t = obstacle.TransformExt;
            MoveToTarget mover = GameObjectExtension.getOrAddComponent<MoveToTarget>(t.gameObject);
            mover.Init(mActor.TransformExt, speed, obstacle, OnMoveComplete);
        }

        // One full redraw after all the removals, not one per obstacle.
        SingletonTemplate<MapManager>.Singleton.popoManager.RedrawAllPopo();
        CoroutineManager.Singleton.delayedCall(mSkillBean.t_SingTime / 1000f, UseEnd);
    }

    private void OnMoveComplete(object obj)
    {
        ObstacleBase obstacle = obj as ObstacleBase;
        obstacle.destoryMe();
    }

    protected override bool StartUseSkillState()
    {
        return false;
    }
}
