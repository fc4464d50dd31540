/*
 * Puts the actor into BeControl on enter and into Idle on removal, whatever state it had before.
 */
using Data.Beans;

/// <summary>
/// 金身术
/// 效果：不可被控制。
/// </summary>
public class BuffGoldBody : Buff {
    public BuffGoldBody(Actor user, t_buffBean bean) : base(user, bean) {

    }

    public override void onEnter() {
        base.onEnter();
        mActor.changeState(ActorState.BeControl, null);
    }

    public override void RemoveBuff() {
        base.RemoveBuff();
        mActor.changeState(ActorState.Idle, null);
    }
}
