using UnityEngine;

/// <summary>
/// Base of everything on the battle map (players, obstacles, bombs, drops, effects): ids, type, camp
/// and the shown object; the life cycle is left to each kind.
/// </summary>
public abstract class ActorBase
{
    protected GameObject mShowObj;
    protected int mTemplateId;
    protected ActorType mActorType;
    protected ActorCamp mCamp;
    protected long mActorId;

    public ActorBase(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0)
    {
        mTemplateId = templateId;
        mActorType = actorType;
        mCamp = camp;
        mActorId = actorId;
    }

    public GameObject getShowObj
    {
        get { return mShowObj; }
    }

    /// <summary>
    /// The shown object's transform, null until ChangeShowObj.
    /// </summary>
    public Transform TransformExt { get; private set; }

    public void ChangeShowObj(GameObject obj)
    {
        mShowObj = obj;
        TransformExt = obj != null ? obj.transform : null;
    }

    public abstract bool initialize(ActorParam instanceData);
    public abstract void update();
    public abstract void fixedUpdate();
    public abstract void lateUpdate();
    public abstract void destoryMe();
    public abstract bool isDead();
    public abstract void killMe();
    public abstract void selfKill();

    public long getActorId()
    {
        return mActorId;
    }

    public int getTemplateId()
    {
        return mTemplateId;
    }

    public ActorType getActorType()
    {
        return mActorType;
    }

    public bool isActorType(ActorType type)
    {
        return mActorType == type;
    }

    public ActorCamp getCamp()
    {
        return mCamp;
    }

    public bool isCampOf(ActorCamp camp)
    {
        return mCamp == camp;
    }

    /// <summary>
    /// CampOther is on nobody's side.
    /// </summary>
    public bool isNeutralCamp()
    {
        return mCamp == ActorCamp.CampOther;
    }

    /// <summary>
    /// Same camp is friendly, a neutral side on either end is neutral, anything else is an enemy.
    /// </summary>
    public Relationship getRelationShip(ActorCamp camp)
    {
        if (mCamp == camp)
        {
            return Relationship.Friendly;
        }
        if (isNeutralCamp() || camp == ActorCamp.CampOther)
        {
            return Relationship.Neutral;
        }
        return Relationship.Enemy;
    }

    public bool isFriendlyWith(ActorCamp camp)
    {
        return getRelationShip(camp) == Relationship.Friendly;
    }

    public float getDistanceOfIngoreY(Vector3 pos)
    {
        Vector3 self = TransformExt.position;
        self.y = 0;
        pos.y = 0;
        return Vector3.Distance(self, pos);
    }
}
