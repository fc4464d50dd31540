/*
 * On enter, an actor in the player camp is drawn half transparent through the material's _Alpha,
 * while any other actor has its model and HP bar hidden. Removal restores visibility, the HP bar
 * and full alpha for every actor, regardless of camp.
 */
using Data.Beans;
using UnityEngine;

public class BuffHideMe : Buff {

    public BuffHideMe(Actor user, t_buffBean bean) : base(user, bean) {

    }

    public override void onEnter() {
        base.onEnter();
        hideActor();
    }

    private void hideActor() {
        if (mActor.getCamp() == ActorCamp.CampPlayer) {
            mActor.getShowObj.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Alpha", 0.5f);
        } else {
            mActor.getShowObj.SetActive(false);
            mActor.mHpBar.SetActive(false);
        }
    }

    public override void RemoveBuff() {
        base.RemoveBuff();
        mActor.mHpBar.SetActive(true);
        mActor.getShowObj.SetActive(true);
        mActor.getShowObj.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Alpha", 1f);
    }

}
