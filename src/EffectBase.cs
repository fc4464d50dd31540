/*
 * An actor whose only behaviour is cleanup: destoryMe releases the shown object through Res,
 * initialize reports success, isDead is always false, and every other override does nothing.
 */
using UnityEngine;

public class EffectBase : ActorBase
{
    public EffectBase(int templateId, ActorType actorType, ActorCamp camp,long actorId = 0) : base(templateId, actorType, camp,actorId)
    {
    }
    public override void destoryMe()
    {
        // The release is skipped when no shown object was ever assigned.
        if (mShowObj)
        {
            SingletonTemplate<Res>.Singleton.destroy(mShowObj, true);
        }
    }

    public override void fixedUpdate()
    {
    }

    public override bool initialize(ActorParam instanceData)
    {
        return true;
    }
    public override bool isDead()
    {
        return false;
    }

    public override void killMe()
    {
    }
    public override void lateUpdate()
    {
    }

    public override void selfKill()
    {
    }
    public override void update()
    {
    }
}
