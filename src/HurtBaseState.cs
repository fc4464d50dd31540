/*
 * Base hurt reaction and a stun reaction for an actor. enterHurt stamps the hit time in
 * milliseconds, updateHurt moves the owner along mDirection on each call while mDuring stays
 * positive, and leaveHurt clears the stamp. setOwner must be called first, since every step reads
 * mOwner. HurtComaState adds a timed stun on top: it spawns a stun effect at the owner's mount
 * point, returns the owner to Idle once the elapsed time passes mDuringTime, and recycles the
 * effect on leave.
 */
using UnityEngine;
using Data;
using Data.Beans;
using Message;
using DG.Tweening;
//播放受击的表现 
public abstract class HurtBaseState
{
    protected ActorPlayer mOwner;
    protected long mHurtTimes;

    protected Vector3 mDirection;
    private float mV0, mDuring, mS, mA;

    public void setOwner(ActorPlayer owner)
    {
        mOwner = owner;
    }


    public virtual void enterHurt(t_skillBean bean, Actor actor)
    {
        mHurtTimes = TimeUtils.currentMilliseconds(false);
    }

    public virtual void updateHurt()
    {
        if (mDuring > 0)
        {
            // A fixed step of about 1/60 s is used instead of the real frame time, so the distance
            // moved per call does not depend on frame rate.
            float dt = 0.016667f;
            mDuring -= dt;

            // Distance for one step under constant acceleration, s = v0*t + a*t²/2. mV0 is not
            // updated here, so every step starts from the same speed. Example: mV0 = 6 and mA = 0
            // move the owner 0.1 units per call.
            float len = mV0 * dt + 0.5f * mA * dt * dt;
            Vector3 newPosition = mOwner.TransformExt.position + len * mDirection;

            mOwner.TranslateTo(newPosition);
        }
    }

    public virtual void leaveHurt()
    {
        mHurtTimes = 0;
    }

    public abstract int getPriority();
}



/// <summary>    /// 晕状态   /// </summary>
public class HurtComaState : HurtBaseState
{
    private bool mComa;
    private int mDuringTime;
    private GameObject mEffect;

    public override void enterHurt(t_skillBean bean, Actor actor)
    {
        base.enterHurt(bean, actor);
        mComa = true;
        // The effect is created only while none is alive, and only when the owner has a mount
        // point to place it at.
        if (this.mEffect == null && mOwner.getMountPoint() != null)
        {
            mEffect = SingletonTemplate<Res>.Singleton.InstantiateEffcet("Buff/Buff_xuanyun", mOwner.getMountPoint().position);
        }
    }

    public override void updateHurt()
    {
        base.updateHurt();
        if (mComa)
        {
            // Compares milliseconds elapsed since enterHurt with mDuringTime. mComa is cleared
            // right after, so Idle is requested only once per entry.
            if ((TimeUtils.currentMilliseconds(false) - mHurtTimes) > mDuringTime)
            {
                mOwner.changeState(ActorState.Idle, null);
                mComa = false;
            }
        }
    }

    public override void leaveHurt()
    {
        base.leaveHurt();

        mDuringTime = 0;

        if (mEffect != null)
        {
            mEffect.recycle();
            mEffect = null;
        }
    }

    public override int getPriority()
    {
        return (int)HurtPriority.Coma;
    }
}
