/*
 * Places item drops on the map and removes them when they are picked up. CreateMapProps turns an
 * item id into an instantiated model wrapped in an ObstacleMapProp and registered with
 * MapManager's map search. CreatorMapProp and BatchCreateProps then animate that object into place
 * with DOTween. PickDrop takes the prop off the map and makes it fly to the picking player before
 * it is destroyed.
 */
using Data.Beans;
using DG.Tweening;
using Message;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 地图掉落物管理器
/// </summary>
public class MapPropsManager
{
    public MapPropsManager()
    {

    }

    public void CreatorMapProp(long id, int itemId, Vec3 pos, Vec3 targetPos, bool fast = false)
    {
        // The prop is registered at targetPos before any animation, so it is on the map while it
        // is still moving.
        GameObject prefab = CreateMapProps(id, itemId, targetPos);
        if (prefab == null)
        {
            return;
        }
        Vector3 target = MapManager.Singleton.ServerPointToPosition(targetPos).MapNormalized();
        // Non-fast drops start at pos and make one jump of height 150 to the target in 0.5 s; fast
        // drops appear at the target at once.
        if (!fast)
        {
            prefab.transform.position = MapManager.Singleton.ServerPointToPosition(pos);
            prefab.transform.DOJump(target, 150, 1, 0.5f);
        }
        else
        {
            prefab.transform.position = target;
        }
    }

    private GameObject CreateMapProps(long id, int itemId, Vec3 targetPos)
    {
        // Item bean, then its t_mapShow resource, then the model; any missing step returns null
        // and nothing is registered.
        t_itemBean itemBean = BeanFactory.getItemBean(itemId);
        if (itemBean == null)
        {
            return null;
        }
        t_resourcesBean resourceBean = BeanFactory.getResourcesBean(itemBean.t_mapShow);
        if (resourceBean == null)
        {
            return null;
        }
        GameObject prefab = Res.Singleton.InstantiateModel(resourceBean.t_name);
        if (prefab == null)
        {
            return null;
        }
        // The map cell comes from truncating the server x and z.
        MapPoint point = new MapPoint((int)targetPos.x, (int)targetPos.z);
        ObstacleMapProp mapProp = new ObstacleMapProp(100, ActorType.Normal, ActorCamp.CampOther, id);
        mapProp.ChangeShowObj(prefab);
        mapProp.Init(point, itemBean);
        MapManager.Singleton.AddObjectToMapSearch(mapProp);
        return prefab;
    }

    public void PickDrop(long id, long roleId)
    {
        ObstacleMapProp mapProp = MapManager.Singleton.GetObstacleById<ObstacleMapProp>(id);
        if (mapProp == null)
        {
            return;
        }

        // Removed from the map first, so it can no longer be found by id even if no player matches
        // roleId; in that case the object stays where it is.
        MapManager.Singleton.RemoveActorObject(mapProp);
        Actor actor = PlayerManager.Singleton.getPlayer(roleId);
        if (actor == null)
        {
            return;
        }
        mapProp.PickDrop(actor.TransformExt.position);
    }

    public void BatchCreateProps(List<ResNoticeRandomDrop.DropItem> props)
    {
        // Global entry 1106 names the resource for an object that crosses from the middle of the
        // map's left edge to beyond its right edge while the drops fall.
        int dropResId = BeanFactory.getGlobalBean(1106).t_int_param;
        t_resourcesBean resBean = BeanFactory.getResourcesBean(dropResId);
        if (resBean != null)
        {
            GameObject planePrefab = Res.Singleton.InstantiateModel(resBean.t_name);
            Vector3 startPos = MapManager.Singleton.GetMapPivotPosition(new Vector2(0, 0.5f)) + new Vector3(-100, 80, 0);
            Vector3 endPos = MapManager.Singleton.GetMapPivotPosition(new Vector2(1, 0.5f)) + new Vector3(1000, 80, 0);
            planePrefab.transform.position = startPos;
            // This is a distance; divided by the speed from global 1107 it becomes the duration.
            // For example, 2000 units at 500 per second takes 4 s, and the object is destroyed 0.5
            // s after that.
            float moveTime = Vector3.Distance(startPos, endPos);
            int speed = BeanFactory.getGlobalBean(1107).t_int_param;
            float playTime = moveTime / speed;
            var mover = planePrefab.transform.DOMove(endPos, playTime);
            Res.Singleton.destroy(planePrefab, playTime + 0.5f);
            AudioManager.Singleton.playVoice(2001);
        }

        foreach (ResNoticeRandomDrop.DropItem dropItem in props)
        {
            // Adds 0.5 to aim at the centre of the cell for the visible position, while
            // CreateMapProps still gets the raw pos for the map cell.
            Vec3 serverPos = new Vec3 { x = dropItem.pos.x + 0.5f, y = 0, z = dropItem.pos.z + 0.5f };
            Vector3 pos = MapManager.Singleton.ServerPointToPosition(serverPos);
            GameObject mapProp = CreateMapProps(dropItem.id, dropItem.itemId, dropItem.pos);
            if (mapProp == null)
            {
                continue;
            }

            // Each drop starts 700 units above its cell and falls for 1 s.
            mapProp.transform.position = pos + new Vector3(0, 700, 0);
            mapProp.transform.DOMove(pos, 1);
        }
    }
}

/// <summary>
/// 地图上的掉落物
/// </summary>
public class ObstacleMapProp : ObstacleBase
{
    private t_itemBean itemBean;
    public ObstacleMapProp(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {

    }

    public void Init(MapPoint mapPoint, t_itemBean bean)
    {
        itemBean = bean;
        // Passes a null obstacle bean to the base, so IsCanDestroy and IsCanMove are overridden to
        // return true instead of reading it.
        base.Init(mapPoint, null);
    }

    public override bool IsCanDestroy()
    {
        return true;
    }
    public override bool IsCanMove()
    {
        return true;
    }

    public void PickDrop(Vector3 target)
    {
        // Completes any running tween first, such as the drop's fall or jump, so the pick jump
        // starts from the final position.
        TransformExt.DOKill(true);
        TweenPosition tp = TransformExt.GetComponent<TweenPosition>();
        if (tp != null)
        {
            tp.Pause();
        }

        TweenMeshColor tc = TransformExt.GetComponent<TweenMeshColor>();
        tc.PlayForward();
        // Jumps once, 100 high, to the player's position in 0.3 s and is destroyed 1 s after the
        // pick.
        TransformExt.DOJump(target, 100, 1, 0.3f);
        GameObject.Destroy(TransformExt.gameObject, 1);
        AudioManager.Singleton.playVoice(2008);
    }
}
