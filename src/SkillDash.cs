/*
 * Dash variant of the sprint skill with an empty Check. It finds one destination by stepping from
 * the actor's cell along its facing for at most max_area minus one cells, stopping at the map edge
 * or at an obstacle that cannot be destroyed.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;

public class SkillDash : SkillSprint
{
    public SkillDash(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    protected override void Check()
    {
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
            // Destroyable obstacles do not stop the dash; for example max_area 4 allows up to 3
            // steps.
            if (obstacle != null && !obstacle.IsCanDestroy())
                break;

            point.x = x;
            point.y = y;
        }

        Vec3 pos = new Vec3();
        // Converts the cell to its centre, so cell (3, 7) becomes x 3.5, z 7.5.
        pos.x = point.x + 0.5f;
        pos.z = point.y + 0.5f;
        movePos.Add(pos);
        return movePos;
    }
}
