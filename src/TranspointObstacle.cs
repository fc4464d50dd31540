/*
 * An ObstacleBase subclass that passes its constructor arguments to the base and overrides
 * ActionAnimation.
 */
using Data.Beans;
/// <summary>
/// 能传送到另一个传送机关的机关
/// </summary>
public class TranspointObstacle : ObstacleBase
{
    public TranspointObstacle(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {

    }
    public override void ActionAnimation()
    {

    }
}
