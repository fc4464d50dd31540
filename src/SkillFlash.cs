/*
 * Teleporting skill made of hops. GetMovePos picks param1 random distinct cells from the 5×5
 * square around the actor, keeping cells that are on the map and empty or hold a popo obstacle,
 * and uses the current cell once no candidates remain. Use turns the server's move positions back
 * into cells, then calls StartUse every param2 milliseconds. Each hop plays the hit effect at the
 * next cell and moves the actor there, until the list is empty and UseEnd resets the counters.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

public class SkillFlash : Skill
{
    private List<MapPoint> points;
    private float timer;
    private int count;

    public SkillFlash(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
        base.Use(null);
        Init();
    }

    private void Init()
    {
        ResUseSkill res = mParam as ResUseSkill;
        ResetPosition(res.startPos, res.dir);
        // param2 is milliseconds per hop; 500 gives a timer of 0.5.
        timer = mSkillBean.param2 / 1000f;

        points = new List<MapPoint>();
        List<Vec3> movePos = res.movePos;
        foreach (Vec3 pos in movePos)
        {
            // Truncation turns centres such as (3.5, 7.5) back into cell (3, 7).
            MapPoint point = new MapPoint((int)pos.x, (int)pos.z);
            points.Add(point);
        }

        StartUse();
    }

    private void StartUse()
    {
        if (points.Count == 0)
        {
            UseEnd();
            return;
        }

        // The first hop skips playAction and playEffect; later hops play them again.
        if (count != 0)
        {
            playAction();
            playEffect();
        }

        playeGethitEffect(SingletonTemplate<MapManager>.Singleton.PointToPosition(points[0]));
        count++;

        // The move happens 0.3 s after each hop starts, or after timer if that is shorter, so the
        // previous move removes its point before StartUse runs again.
        CoroutineManager.Singleton.delayedCall(Mathf.Min(0.3f, timer), MoveTo);
        CoroutineManager.Singleton.delayedCall(timer, StartUse);
    }

    private void MoveTo()
    {
        Vector3 position = SingletonTemplate<MapManager>.Singleton.PointToPosition(points[0]);
        points.RemoveAt(0);
        mActor.TransformExt.position = position;
        mActor.PlayIdelAnim();
    }

    public override void UseEnd()
    {
        base.UseEnd();
        // Resetting count makes the next use treat its first hop as the first again.
        points = null;
        timer = 0f;
        count = 0;
    }

    protected override List<Vec3> GetMovePos()
    {
        int flashCount = mSkillBean.param1;
        // A range of 3 gives size 5, covering cells from current minus 2 to current plus 2 on both
        // axes.
        int range = 3;

        points = new List<MapPoint>();
        List<MapPoint> candidates = new List<MapPoint>();

        MapPoint curPoint = SingletonTemplate<MapManager>.Singleton.PositionToPoint(mActor.TransformExt.position);
        MapPoint startPoint = new MapPoint(curPoint.x, curPoint.y);
        startPoint.x -= range - 1;
        startPoint.y -= range - 1;

        int size = range * 2 - 1;
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                int x = startPoint.x + i;
                int y = startPoint.y + j;
                if (!SingletonTemplate<MapManager>.Singleton.CheckMapPoint(x, y))
                    continue;

                ObstacleBase obstacle = SingletonTemplate<MapManager>.Singleton.GetObstacle(x, y);
                if (obstacle != null && !(obstacle is PopoObstacle))
                    continue;

                candidates.Add(new MapPoint(x, y));
            }
        }

        for (int i = 0; i < flashCount; i++)
        {
            if (candidates.Count == 0)
            {
                // Once the candidates run out, the remaining hops stay on the current cell; param1
                // 4 with 2 candidates gives two random cells and two copies of the current one.
                points.Add(curPoint);
            }
            else
            {
                int index = UnityEngine.Random.Range(0, candidates.Count);
                points.Add(candidates[index]);
                candidates.RemoveAt(index);
            }
        }

        List<Vec3> movePos = new List<Vec3>();
        foreach (MapPoint point in points)
        {
            Vec3 pos = new Vec3();
            pos.x = point.x + 0.5f;
            pos.z = point.y + 0.5f;
            movePos.Add(pos);
        }
        return movePos;
    }
}
