/// <summary>
/// One state of an actor's ActorState machine; by default it plays its animation on entry and does
/// nothing else.
/// </summary>
public class ActorBaseState
{
    protected Actor mOwner;
    protected ActorState mStateId;
    protected ActorAction mAnimName = ActorAction.None;

    public void setOwner(Actor owner, ActorState stateId, ActorAction anim)
    {
        mOwner = owner;
        mStateId = stateId;
        mAnimName = anim;
    }

    public virtual void onEnter(object obj = null)
    {
        PlayAnimation(1);
    }

    public virtual void onUpdate()
    {
    }

    public virtual void onLeave(int stateID)
    {
    }

    public virtual int getStateId()
    {
        return (int)mStateId;
    }

    public void SetAnimationName(ActorAction name)
    {
        mAnimName = name;
    }

    /// <summary>
    /// Plays the state's animation; the animator keeps its own rate, so speed is not applied.
    /// </summary>
    public void PlayAnimation(float speed)
    {
        mOwner.playAnim(mAnimName);
    }
}
