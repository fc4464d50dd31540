using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

/// <summary>
/// The bombs on the map: places them as PopoObstacles in MapManager's grid, draws their danger areas
/// and bursts them when the server says so.
/// </summary>
public class PopoManager
{
    private List<PopoObstacle> popos = new List<PopoObstacle>();
    private Transform areaRoot;
    /// <summary>
    /// The inactive tile each danger-area cell is copied from.
    /// </summary>
    private GameObject areaPrefab;

    public PopoManager()
    {
        areaRoot = new GameObject("popoAreaRoot").transform;
        areaRoot.position = Vector3.zero;
        areaPrefab = Res.Singleton.InstantiateModel("PopoArea");
        if (areaPrefab == null)
        {
            areaPrefab = new GameObject("PopoArea");
        }
        areaPrefab.transform.SetParent(areaRoot);
        areaPrefab.SetActive(false);
    }

    /// <summary>
    /// A bomb of item itemId with its server id at world position pos, centred on its cell; resId,
    /// when not 0, is a model that replaces the bomb's own.
    /// </summary>
    public void CreatePopo(Vector3 pos, long id, int itemId, int power, int resId)
    {
        MapManager map = SingletonTemplate<MapManager>.Singleton;
        MapPoint point = map.PositionToPoint(pos);
        t_bombBean bean = null;
        GameObject go = SingletonBehaviourTemp<MapLoder>.Singleton.LoaderPopoObject(itemId, map.PointToPosition(point), ref bean, resId);
        if (go == null)
        {
            return;
        }
        PopoObstacle popo = new PopoObstacle(itemId, ActorType.Thing, ActorCamp.CampOther, id);
        popo.ChangeShowObj(go);
        popo.Init(point, bean, power);
        map.AddObstacle(popo);
        popo.DrawAttackArea(areaRoot, areaPrefab);
        popo.playCreatVoice();
        popos.Add(popo);
    }

    /// <summary>
    /// Bursts the bombs: each leaves the map, shows its blast and is destroyed; the others then redraw,
    /// as their areas may reach further now.
    /// </summary>
    public void PopoBomb(List<long> bombIds)
    {
        MapManager map = SingletonTemplate<MapManager>.Singleton;
        foreach (long id in bombIds)
        {
            PopoObstacle popo = map.GetObstacleById<PopoObstacle>(id);
            if (popo == null)
            {
                continue;
            }
            map.RemoveObstacle(popo);
            popo.DrawBombEffect();
            popo.playBoomVoice();
            popo.destoryMe();
            popos.Remove(popo);
        }
        RedrawAllPopo();
    }

    /// <summary>
    /// Draws a bomb's area afresh, after its old area was cleared (it moved).
    /// </summary>
    public void RedrawPopoAttackArea(PopoObstacle popo)
    {
        popo.DrawAttackArea(areaRoot, areaPrefab);
    }

    public void RedrawAllPopo()
    {
        foreach (PopoObstacle popo in popos)
        {
            popo.RedrawAttackArea();
        }
    }
}
