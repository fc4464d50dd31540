/*
 * A buff that keeps the actor's shared through type at 1 while it is active. It also blinks the
 * actor's skinned mesh material between a red tint and white every 0.2 seconds. Leaving sets the
 * through type back to -1 and the colour to white.
 */
using UnityEngine;

public class BUffThroughPopo : Buff {
    private bool b = false;
    private Material mMat;
    private Color addColor = new Color(1, 0.4f, 0.4f, 1);
    private float temoTimer;
    public BUffThroughPopo(Actor user, Data.Beans.t_buffBean bean) : base(user, bean) {

    }
    public override void onEnter() {
        base.onEnter();
        mActor.buffManager.SetBuffThroughType(1);
        mMat = mActor.getShowObj.GetComponentInChildren<SkinnedMeshRenderer>().material;
    }
    public override void Update() {
        base.Update();

        // Sets type 1 again if another buff's exit, such as BuffThroughAll.onLevel, has reset it
        // to -1.
        if (mActor.buffManager.throughType == -1) {
            mActor.buffManager.SetBuffThroughType(1);
        }

        if (Time.time - temoTimer > 0.2f) {
            temoTimer = Time.time;
            b = !b;
            if (b) {
                mMat.SetColor("_Color", addColor);
            } else {
                mMat.SetColor("_Color", Color.white);
            }
        }
    }

    public override void onLevel() {
        base.onLevel();
        mActor.buffManager.SetBuffThroughType(-1);
        mMat.SetColor("_Color", Color.white);
    }
}
