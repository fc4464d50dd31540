using UnityEngine;

/// <summary>
/// Another player in the battle, moved by the server's move and stop messages.
/// </summary>
public class NetPlayer : Actor
{
    public NetPlayer(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {
    }

    /// <summary>
    /// Puts the player on the position the move started from and walks it along dir until the stop.
    /// </summary>
    public void StartMove(MapPoint dir, Vector3 pos)
    {
        TransformExt.position = pos;
        setDirection(dir);
        mMoving = true;
        changeState(ActorState.Move);
    }
}
