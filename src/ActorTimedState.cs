using UnityEngine;

/// <summary>
/// A state that returns to Idle after a time: a Skill passed on entry lasts its sing time, otherwise
/// the state lasts the time given here (below 0: until changed from outside).
/// </summary>
public class ActorTimedState : ActorBaseState
{
    private float mDuring;
    private float mEndTime;

    public ActorTimedState(float during)
    {
        mDuring = during;
    }

    public override void onEnter(object obj = null)
    {
        base.onEnter(obj);
        Skill skill = obj as Skill;
        float during = skill != null ? skill.mSkillBean.t_SingTime / 1000f : mDuring;
        mEndTime = during < 0 ? -1 : Time.time + during;
    }

    public override void onUpdate()
    {
        if (mEndTime >= 0 && Time.time >= mEndTime)
        {
            mOwner.changeState(ActorState.Idle);
        }
    }
}
