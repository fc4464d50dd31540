/*
 * Floating state for an actor knocked upward. On entry it plays the floating animation and tweens
 * the actor over 0.2 s to the position returned by MapExpand.MapNormalized. Event 80001 is
 * dispatched only on the first entry and the first leave of this instance.
 */
using Data;
using DG.Tweening;
using UnityEngine;
//上挑处于漂浮状态
public class HurtFloatingState : ActorBaseState
{

    bool fristHurt = true;
    bool leavefristHurt = true;
    public override void onEnter(object obj = null)
    {
        this.SetAnimationName(ActorAction.FloatingDuring);

        PlayAnimation(1);
        mOwner.TransformExt.DOMove(MapExpand.MapNormalized(mOwner.TransformExt.position), 0.2f);

        // fristHurt is cleared after the first entry, so later entries on the same state object
        // skip the dispatch; leavefristHurt does the same for onLeave.
        if (fristHurt)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(80001, null);
        }
        fristHurt = false;
    }
    public override void onUpdate()
    {
        base.onUpdate();
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        if (leavefristHurt)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(80001, null);
        }
        leavefristHurt = false;
    }

    public override int getStateId()
    {
        return (int)ActorState.Floating;
    }
}
