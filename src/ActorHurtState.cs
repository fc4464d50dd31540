using UnityEngine;

/// <summary>
/// Knocked or pushed: slides to the Vector3 given on entry at a fixed speed, then goes Idle.
/// </summary>
public class ActorHurtState : ActorBaseState
{
    private const float speed = 600f;
    private Vector3 mTarget;

    public override void onEnter(object obj = null)
    {
        base.onEnter(obj);
        mTarget = obj is Vector3 ? (Vector3)obj : mOwner.TransformExt.position;
    }

    public override void onUpdate()
    {
        Vector3 pos = Vector3.MoveTowards(mOwner.TransformExt.position, mTarget, speed * Time.deltaTime);
        mOwner.TransformExt.position = pos;
        if (pos == mTarget)
        {
            mOwner.changeState(ActorState.Idle);
        }
    }
}
