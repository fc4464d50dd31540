/*
 * An ObstacleBase subclass that forwards its constructor arguments to the base and overrides
 * ActionAnimation.
 */
using Data.Beans;

/// <summary>
/// 能将物体弹出的机关
/// </summary>
public class SpringObstacle : ObstacleBase
{
    public SpringObstacle(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {

    }
    public override void ActionAnimation()
    {
    }
}
