/*
 * Holds the actor's through type at 0 while active, setting it again each Update if something has
 * put it back to -1, and sets it to -1 on leaving.
 */
using Data.Beans;

public class BuffThroughAll : Buff {
    public BuffThroughAll(Actor user, t_buffBean bean) : base(user,bean){
        
    }

    public override void onEnter() {
        base.onEnter();
        mActor.buffManager.SetBuffThroughType(0);
    }

    public override void Update() {
        base.Update();

        if (mActor.buffManager.throughType == -1) {
            mActor.buffManager.SetBuffThroughType(0);
        }
    }

    public override void onLevel() {
        base.onLevel();
        mActor.buffManager.SetBuffThroughType(-1);
    }
}
