/// <summary>
/// Walking: each frame the owner takes its move step; leaving ends the move.
/// </summary>
public class ActorMoveState : ActorBaseState
{
    public override void onUpdate()
    {
        mOwner.moveUpdate();
    }

    public override void onLeave(int stateID)
    {
        mOwner.moveLeave();
    }
}
