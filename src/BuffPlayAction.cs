/*
 * On enter, plays the configured action animation when the buff is of Action type with a nonzero
 * action, then puts the actor under control. On leaving, it returns the actor to Idle only if it
 * is still in BeControl.
 */
using Data.Beans;
using System;

public class BuffPlayAction : Buff {

    public BuffPlayAction(Actor user, t_buffBean bean) : base(user, bean) {

    }

    public override void onEnter() {
        base.onEnter();
        playAction();
        mActor.changeState(ActorState.BeControl, null);
    }

    public override void onLevel() {
        base.onLevel();
        if (mActor.getCurState() == ActorState.BeControl) {
            mActor.changeState(ActorState.Idle, null);
        }
    }

    private void playAction() {
        if (buffType != BuffType.Action || mBean.t_buff_Action == 0) {
            // buff类型不对
            return;
        }
        mActor.HeroAnim.Play(mBean.t_buff_Action, 1f, true);
    }
}
