/*
 * Enter and remove defer to Buff, which attaches the configured effect, so playEffect adds
 * nothing.
 */
using UnityEngine;
using Data.Beans;

public class BuffPlayEffect : Buff{
    GameObject go;

    public BuffPlayEffect(Actor user, t_buffBean bean) : base(user, bean) {

    }

    public override void onEnter() {
        base.onEnter();
        playEffect();
    }

    public override void RemoveBuff() {
        base.RemoveBuff();
        go = null;
    }

    private void playEffect() {
    }

    private Vector3 getActorV3OnSole() {
        // Builds a ground point from the transform's x, with its y used as z and a height of 0.
        Vector3 v3 = new Vector3(mActor.getShowObj.transform.position.x, 0, mActor.getShowObj.transform.position.y);
        return v3;
    }

    private Vector3 getActorEffectPos() {
        return mActor.mMountPoint.transform.position;
    }
}
