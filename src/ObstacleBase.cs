/*
 * Base class for map obstacles. It holds the obstacle's map cell and its t_mapObsBean, answers
 * movement and destruction queries from that bean, and gives empty implementations of the actor
 * update and lifecycle methods. Subclasses that pass a null bean to Init must override IsCanMove,
 * IsCanDestroy and GetMoveType, since the base versions read the bean. Destroy listeners added
 * through OnDestroyNotice are combined and run once from destoryMe.
 */
using Data.Beans;
using System;
using UnityEngine;

/// <summary>
/// 地图障碍物基础,玩家,小怪,宠物等通用
/// </summary>
public class ObstacleBase : ActorBase
{
    protected t_mapObsBean obsBean;

    public MapPoint point { get; private set; }

    public ObstacleBase(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {

    }
    /// <summary>
    /// 初始化障碍物
    /// </summary>
    /// <param name="mapPoint">对象属于的地图的位置</param>
    /// <param name="obsBean">对象的配置</param>
    public virtual void Init(MapPoint mapPoint, t_mapObsBean obsBean)
    {
        point = mapPoint;
        this.obsBean = obsBean;
    }

    public override void destoryMe()
    {
        // The effect hook runs before the shown object is destroyed; listeners are then called and
        // cleared, so a second call does not notify them again.
        DestroyEffect();
        GameObject.DestroyImmediate(getShowObj);
        if (onDestroyNotice != null)
        {
            onDestroyNotice();
        }
        onDestroyNotice = null;
    }
    public override void fixedUpdate()
    {
    }

    public override bool initialize(ActorParam instanceData)
    {
        return false;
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

    /// <summary>
    /// 对象会触发的效果
    /// </summary>
    public virtual void ActionAnimation()
    {

    }

    protected virtual void DestroyEffect()
    {

    }
    /// <summary>
    /// 对象是否可爱以使得别人在他身上走过
    /// </summary>
    public virtual bool IsCanMove()
    {
        return obsBean.canMove == 1;
    }

    /// <summary>
    /// 对象是否可以被炸破坏
    /// </summary>
    /// <returns></returns>
    public virtual bool IsCanDestroy()
    {
        return obsBean.destory == 1;
    }

    /// <summary>
    /// 对象进行换位移动
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public void ResetPoint(int x, int y)
    {
        // Changes the coordinates on the held MapPoint rather than assigning a new one.
        point.x = x;
        point.y = y;
    }

    /// <summary>
    /// 获取对象可进行销毁方式
    /// </summary>
    /// <returns>0:不能销毁，1：火浆销毁，2：成长型销毁</returns>
    public virtual int GetMoveType()
    {
        return this.obsBean.canMove;
    }

    protected Action onDestroyNotice;

    public void OnDestroyNotice(Action onDestroyNotice)
    {
        // Listeners are combined with +=, so several can register, and one added twice runs twice.
        this.onDestroyNotice += onDestroyNotice;
    }
}
