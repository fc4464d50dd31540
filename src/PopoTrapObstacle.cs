/*
 * An ObstacleBase subclass whose constructor passes its template, type, camp and id straight to
 * the base.
 */
using Data.Beans;
using UnityEngine;

/// <summary>
/// 能放泡泡的机关
/// </summary>
public class PopoTrapObstacle : ObstacleBase
{
    public PopoTrapObstacle(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {

    }

    //产生泡泡
    private void CreatePopo()
    {

    }
}
