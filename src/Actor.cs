using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// A hero on the battle map: properties, skills, buffs, an ActorState machine, the hp bar and grid
/// movement. Server positions are map cells, turned into world positions by MapManager.
/// </summary>
public class Actor : ActorBase
{
    public ActorPropertyManager mPropertyManager;
    public SkillManager skillManager;
    public BuffManager buffManager;
    public HeroAnimation HeroAnim;
    public GameObject mHpBar;
    public Transform mMountPoint;
    /// <summary>
    /// Set by the chaos buff: the fixed pad reverses the stick while it is on.
    /// </summary>
    public bool isBeChaos;

    public string getName { get; private set; }

    /// <summary>
    /// Facing and walking direction in map cells: x to the right, y down the rows (toward -z).
    /// </summary>
    protected MapPoint mDir = new MapPoint(0, 1);
    /// <summary>
    /// World units per second.
    /// </summary>
    protected float mSpeed;
    protected bool mMoving;

    private bool mIsDead;
    private int mAnimBaseId;
    private ActorState mCurState;
    private ActorBaseState mState;
    private Dictionary<ActorState, ActorBaseState> mStates = new Dictionary<ActorState, ActorBaseState>();

    public Actor(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {
    }

    /// <summary>
    /// Needs the show object: the animator and mount point come from the model. Skills are the hero's two
    /// table skills.
    /// </summary>
    public override bool initialize(ActorParam instanceData)
    {
        mPropertyManager = new ActorPropertyManager();
        skillManager = new SkillManager(this);
        buffManager = new BuffManager(this);

        t_skinBean skin = BeanFactory.getSkinBean(instanceData.skinId);
        mAnimBaseId = skin != null ? skin.t_animId : 0;
        HeroAnim = mShowObj.GetComponent<HeroAnimation>();
        if (HeroAnim != null)
        {
            HeroAnim.roleId = mActorId;
        }
        mMountPoint = TransformExt.Find("mountPoint");
        if (mMountPoint == null)
        {
            mMountPoint = TransformExt;
        }

        t_heroBean hero = BeanFactory.getHeroBean(mTemplateId);
        if (hero != null)
        {
            if (hero.t_skill1_ID != 0)
                skillManager.RegisterSkill(hero.t_skill1_ID);
            if (hero.t_skill2_ID != 0)
                skillManager.RegisterSkill(hero.t_skill2_ID);
        }

        foreach (ActorState s in Enum.GetValues(typeof(ActorState)))
        {
            addState(s, new ActorBaseState(), ActorAction.None);
        }
        addState(ActorState.Idle, new ActorBaseState(), ActorAction.Idle);
        addState(ActorState.Move, new ActorMoveState(), ActorAction.Run);
        addState(ActorState.Skill, new ActorTimedState(-1), ActorAction.None);
        addState(ActorState.Dead, new ActorBaseState(), ActorAction.Dead);
        addState(ActorState.Win, new ActorBaseState(), ActorAction.Win);
        addState(ActorState.Lose, new ActorBaseState(), ActorAction.Lose);
        addState(ActorState.Hurt, new ActorHurtState(), ActorAction.Hurt);
        addState(ActorState.Revive, new ActorTimedState(0), ActorAction.Idle);
        addState(ActorState.Floating, new HurtFloatingState(), ActorAction.FloatingDuring);
        return true;
    }

    private void addState(ActorState id, ActorBaseState state, ActorAction anim)
    {
        state.setOwner(this, id, anim);
        mStates[id] = state;
    }

    public virtual void initalizeComplated()
    {
        changeState(ActorState.Idle);
    }

    /// <summary>
    /// Takes name, hp, mp, bombs, speed and facing from the server's role; the hp bar is made last as
    /// it shows them.
    /// </summary>
    public void setBasePropertyFormService(MapRole role)
    {
        getName = role.name;
        setProperty(ActorPropertyType.MaxHP, role.maxHp);
        setProperty(ActorPropertyType.HP, role.curHp);
        setProperty(ActorPropertyType.MaxMP, role.maxMp);
        setProperty(ActorPropertyType.MP, role.curMp);
        setProperty(ActorPropertyType.PopNum, role.curPopCount);
        SetCurSpeed(role.speed);
        if (role.dirX != 0 || role.dirY != 0)
        {
            setDirection(new MapPoint((int)role.dirX, (int)role.dirY));
        }

        GameObject prefab = Resources.Load<GameObject>("_Prefab/UI/battleHpBar");
        if (prefab == null)
        {
            Logger.err("血条加载失败");
            return;
        }
        mHpBar = GameObject.Instantiate(prefab);
        GameObjectExtension.getOrAddComponent<battleHpBar>(mHpBar).Init(this);
    }

    public long getProperty(ActorPropertyType type)
    {
        return mPropertyManager.getProperty(type);
    }

    public void setProperty(ActorPropertyType type, long value)
    {
        mPropertyManager.setProperty(type, value);
    }

    public Transform getMountPoint()
    {
        return mMountPoint;
    }

    public override void update()
    {
        if (mState != null)
        {
            mState.onUpdate();
        }
        skillManager.Update();
        buffManager.Update();
    }

    public override void fixedUpdate()
    {
    }

    public override void lateUpdate()
    {
    }

    public override void destoryMe()
    {
        if (mHpBar)
        {
            GameObject.Destroy(mHpBar);
        }
        if (mShowObj)
        {
            GameObject.Destroy(mShowObj);
        }
    }

    /// <summary>
    /// True only once the actor is to leave the battle (killMe); a player waiting to revive is not dead
    /// here, since PlayerManager removes dead actors.
    /// </summary>
    public override bool isDead()
    {
        return mIsDead;
    }

    public override void killMe()
    {
        mIsDead = true;
    }

    public override void selfKill()
    {
        selfKill(false);
    }

    /// <summary>
    /// Dies; with isDestroy the actor leaves the battle once the death has played (2 s).
    /// </summary>
    public virtual void selfKill(bool isDestroy)
    {
        changeState(ActorState.Dead, isDestroy);
        if (isDestroy)
        {
            CoroutineManager.Singleton.delayedCall(2f, killMe);
        }
    }

    /// <summary>
    /// Leaves the current state and enters the new one with param; a dead actor only takes Revive.
    /// </summary>
    public virtual void changeState(ActorState state, object param = null)
    {
        if (mState != null && mCurState == ActorState.Dead && state != ActorState.Revive)
        {
            return;
        }
        ActorBaseState next = mStates[state];
        if (mState != null)
        {
            mState.onLeave((int)state);
        }
        mCurState = state;
        mState = next;
        next.onEnter(param);
    }

    public ActorState getCurState()
    {
        return mCurState;
    }

    /// <summary>
    /// Locked in a bubble (belock) floats in place; otherwise the blast knocks the actor to the server
    /// cell (x, y).
    /// </summary>
    public void PopoAttack(bool belock, float x, float y)
    {
        if (belock)
        {
            changeState(ActorState.Floating);
            return;
        }
        Vector3 target = Vector3.zero;
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(x, y, ref target);
        changeState(ActorState.Hurt, target);
    }

    public void BeAttact(Vector3 targetPos)
    {
        changeState(ActorState.Hurt, targetPos);
    }

    public void BeSaved()
    {
        changeState(ActorState.Idle);
    }

    public void playVoice(int voiceId)
    {
        AudioManager.Singleton.playVoice(voiceId);
    }

    /// <summary>
    /// State animations are the skin's battle animation id plus the action's offset.
    /// </summary>
    public void playAnim(ActorAction action)
    {
        if (action != ActorAction.None)
        {
            playAnim(mAnimBaseId + (int)action);
        }
    }

    public void playAnim(int animId)
    {
        if (HeroAnim != null)
        {
            HeroAnim.Play(animId);
        }
    }

    public void PlayIdelAnim()
    {
        playAnim(ActorAction.Idle);
    }

    public void SetCurSpeed(float speed)
    {
        mSpeed = speed;
        setProperty(ActorPropertyType.Speed, (long)speed);
    }

    public void setDirection(MapPoint dir)
    {
        mDir = MapPoint.Copy(dir);
        Vector3 look = new Vector3(dir.x, 0, -dir.y);
        if (look != Vector3.zero)
        {
            TransformExt.rotation = Quaternion.LookRotation(look);
        }
    }

    public MapPoint GetCurDir()
    {
        return MapPoint.Copy(mDir);
    }

    /// <summary>
    /// The server's stop: the actor is put on the stop position and stands.
    /// </summary>
    public void stopMove(Vector3 pos)
    {
        mMoving = false;
        TransformExt.position = pos;
        if (mCurState == ActorState.Move)
        {
            changeState(ActorState.Idle);
        }
    }

    public void moveToTarget(Vector3 pos)
    {
        TransformExt.position = pos;
    }

    /// <summary>
    /// One frame of the Move state.
    /// </summary>
    public virtual void moveUpdate()
    {
        moveStep();
    }

    public virtual void moveLeave()
    {
        mMoving = false;
    }

    /// <summary>
    /// Walks speed * deltaTime along mDir where the map lets this actor through, drawing it to the
    /// middle line of its row or column as it goes.
    /// </summary>
    protected void moveStep()
    {
        MapManager map = SingletonTemplate<MapManager>.Singleton;
        Vector3 pos = TransformExt.position;
        if (!map.IsCanMove(mDir, pos, buffManager.throughType))
        {
            return;
        }
        float step = mSpeed * Time.deltaTime;
        pos += new Vector3(mDir.x, 0, -mDir.y) * step;
        Vector3 centre = map.PointToPosition(map.PositionToPoint(pos));
        if (mDir.x != 0)
        {
            pos.z = Mathf.MoveTowards(pos.z, centre.z, step);
        }
        if (mDir.y != 0)
        {
            pos.x = Mathf.MoveTowards(pos.x, centre.x, step);
        }
        TransformExt.position = pos;
    }
}
