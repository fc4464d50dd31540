/*
 * Takes each obstacle in the server's damage list off the map, clears a popo obstacle's area and
 * destroys the obstacle.
 */
using System;
using Data.Beans;
using Message;

public class SkillSilence : Skill
{
    public SkillSilence(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
        base.Use(null);

        ResUseSkill res = mParam as ResUseSkill;
        foreach (SkillEffect effect in res.damages)
        {
            ObstacleBase obstacle = SingletonTemplate<MapManager>.Singleton.GetObstacleById(effect.id);
            // Ids not found among obstacles are skipped.
            if (obstacle == null)
                continue;

            SingletonTemplate<MapManager>.Singleton.RemoveObstacle(obstacle);
            if (obstacle is PopoObstacle)
            {
                (obstacle as PopoObstacle).ClearArea();
            }
            obstacle.destoryMe();
        }
    }
}
