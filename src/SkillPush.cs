/*
 * Push variant of the sprint skill with an empty Check. Its single destination comes from stepping
 * along the actor's facing from its cell for up to max_area minus one cells, stopping at the map
 * edge or at any obstacle that is not a popo obstacle. On end it returns each actor in
 * controlActor to Idle and drops both actor lists.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;

public class SkillPush : SkillSprint
{
    private List<Actor> allActor;
    private List<Actor> controlActor;

    public SkillPush(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    protected override void Check()
    {
    }

    public override void UseEnd()
    {
        base.UseEnd();
        if (controlActor != null)
        {
            foreach (Actor actor in controlActor)
            {
                actor.changeState(ActorState.Idle, null);
            }
        }
        allActor = null;
        controlActor = null;
    }

    protected override List<Vec3> GetMovePos()
    {
        List<Vec3> movePos = new List<Vec3>();
        MapPoint dir = mActor.GetCurDir();
        int count = mSkillBean.max_area;
        count--;

        MapPoint point = SingletonTemplate<MapManager>.Singleton.PositionToPoint(mActor.TransformExt.position);
        for (int i = 0; i < count; i++)
        {
            int x = point.x + dir.x;
            int y = point.y + dir.y;
            if (!SingletonTemplate<MapManager>.Singleton.CheckMapPoint(x, y))
                break;

            ObstacleBase obstacle = SingletonTemplate<MapManager>.Singleton.GetObstacle(x, y);
            // Unlike the dash, popo obstacles are passed over and every other obstacle stops the
            // push; for example max_area 4 allows at most 3 steps.
            if (obstacle != null && !(obstacle is PopoObstacle))
                break;

            point.x = x;
            point.y = y;
        }

        Vec3 pos = new Vec3();
        pos.x = point.x + 0.5f;
        pos.z = point.y + 0.5f;
        movePos.Add(pos);
        return movePos;
    }
}
