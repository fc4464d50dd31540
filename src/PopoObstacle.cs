/*
 * A placed bubble bomb whose power and area type come from its t_bombBean. DrawAttackArea works
 * out which cells the blast will reach, as a cross of four arms for type 0 or a square for type 1,
 * and places one marker copy on each; the arm lengths it records later size the explosion effects
 * in DrawBombEffect. Arms stop at the map edge and at obstacles. When an arm ends on a breakable
 * obstacle, the bubble redraws itself after that obstacle is destroyed; on a first draw, an arm
 * that meets another bubble makes that bubble redraw. destoryMe notifies listeners, removes the
 * markers and stops further redraws.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 泡泡
/// </summary>
public class PopoObstacle : ObstacleBase
{
    /// <summary>
    /// 泡泡的威力
    /// </summary>
    public int power { get; private set; }
    /// <summary>
    /// 泡泡爆炸范围型
    /// </summary>
    public int bombAreaType { get; private set; }
    public string bombEffect { get; private set; }

    public t_bombBean bean;
    /// <summary>
    /// Arm lengths of the last draw: index 0 toward x-1, 1 toward x+1, 2 toward y-1, 3 toward y+1;
    /// null until DrawAttackArea runs and all zero for type 1.
    /// </summary>
    private int[] bombArea;
    /// <summary>
    /// Root and marker prefab from the first draw, reused by RedrawAttackArea.
    /// </summary>
    private Transform trans_areaRoot;
    private GameObject obj_area;
    private List<GameObject> areas = new List<GameObject>();
    /// <summary>
    /// Set by destoryMe so redraw requests that arrive afterwards are ignored.
    /// </summary>
    private bool isDestroy;

    public PopoObstacle(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {

    }
    public override bool IsCanMove()
    {
        return false;
    }
    public override int GetMoveType()
    {
        return 0;
    }
    public override bool IsCanDestroy()
    {
        return true;
    }
    /// <summary>
    /// 泡泡的初始化
    /// </summary>
    /// <param name="mapPoint"></param>
    /// <param name="bean"></param>
    /// <param name="power"></param>
    public void Init(MapPoint mapPoint, t_bombBean bean, int power)
    {
        this.bean = bean;
        // The base gets a null obstacle bean, so this class overrides IsCanMove, IsCanDestroy and
        // GetMoveType.
        base.Init(mapPoint, null);
        this.power = power;
        bombAreaType = bean.t_bombAreaType;

        // If the effect resource is missing, bombEffect stays null and GetBombEffect falls back to
        // an empty object.
        t_resourcesBean resBean = BeanFactory.getResourcesBean(bean.effectId);
        if (resBean != null)
        {
            this.bombEffect = resBean.t_name;
        }
    }

    /// <summary>
    /// 绘制泡泡攻击范围
    /// </summary>
    /// <param name="areaPrefab"></param>
    /// <param name="topParent"></param>
    public virtual void DrawAttackArea(Transform areaRoot, GameObject area, bool isRedraw = false)
    {
        trans_areaRoot = areaRoot;
        obj_area = area;
        bombArea = new int[4];
        List<Vector3> areaPosition = new List<Vector3>();
        if (bombAreaType == 0)
        {
            // The bomb's own cell is marked first, then each arm adds its cells.
            areaPosition.Add(MapManager.Singleton.PointToPosition(point));
            bombArea[0] = CreateAttackArea(-1, 0, ref areaPosition, isRedraw);
            bombArea[1] = CreateAttackArea(1, 0, ref areaPosition, isRedraw);
            bombArea[2] = CreateAttackArea(0, -1, ref areaPosition, isRedraw);
            bombArea[3] = CreateAttackArea(0, 1, ref areaPosition, isRedraw);
        }
        else if (bombAreaType == 1)
        {
            CreateRectAttackArea(ref areaPosition, isRedraw);
        }

        // Area types other than 0 and 1 produce no markers.
        int count = areaPosition.Count;
        for (int i = 0; i < count; i++)
        {
            // Each marker is a copy of area under areaRoot, kept in areas so ClearArea can remove
            // it.
            GameObject prefab = GameObject.Instantiate(area);
            prefab.transform.SetParent(areaRoot);
            prefab.transform.localScale = Vector3.one;
            prefab.transform.localPosition = areaPosition[i];
            prefab.gameObject.SetActive(true);
            this.areas.Add(prefab);
        }
    }

    /// <summary>
    /// 被重新绘制
    /// </summary>
    public virtual void RedrawAttackArea()
    {
        if (isDestroy)
        {
            return;
        }
        // Markers are cleared before redrawing; passing true keeps arms from asking other bubbles
        // to redraw again, which would otherwise bounce between two neighbouring bubbles.
        ClearArea();
        DrawAttackArea(trans_areaRoot, obj_area, true);
    }

    /// <summary>
    /// Loops i and j from 1 to 2*power-1, starting at point-power. For example, power 2 covers x from
    /// point.x-1 to point.x+1, a 3x3 square. The bomb's own cell is skipped as a bomb and added
    /// once before the loop.
    /// </summary>
    private void CreateRectAttackArea(ref List<Vector3> areaPosition, bool isRedraw = false)
    {
        MapPoint area = new MapPoint(point.x - power, point.y - power);
        Vector3 popoPosition = MapManager.Singleton.PointToPosition(point);
        areaPosition.Add(popoPosition);
        for (int i = 1, length = power * 2; i < length; i++)
        {
            for (int j = 1; j < length; j++)
            {
                int x = area.x + i;
                int y = area.y + j;
                // Cells off the map are skipped, but unlike the cross arms the scan goes on, so a
                // blocked cell does not shadow the cells behind it.
                if (!MapManager.Singleton.CheckMapPoint(x, y))
                {
                    continue;
                }
                ObstacleBase obs = MapManager.Singleton.GetObstacle(x, y);
                if (obs == null)
                {
                    areaPosition.Add(MapManager.Singleton.PointToPosition(x, y));
                    continue;
                }

                // Walkable and breakable cells are marked; bubbles and unbreakable obstacles are
                // left out, and no destroy listener is added here.
                if (obs.IsCanMove())
                {
                    areaPosition.Add(MapManager.Singleton.PointToPosition(x, y));
                }
                else if (obs.IsCanDestroy())
                {
                    if (obs is PopoObstacle)
                    {
                        continue;
                    }
                    areaPosition.Add(MapManager.Singleton.PointToPosition(x, y));
                }
            }
        }
    }

    private int CreateAttackArea(int offect_x, int offect_y, ref List<Vector3> areaPosition, bool isRedraw)
    {
        // Walks up to power-1 cells from the bomb in the direction (offect_x, offect_y) and
        // returns how many it added; for example, power 3 checks the cells at distance 1 and 2.
        // Cells are gathered in a sub-list first so that an arm can be dropped whole.
        List<Vector3> sub_areaPosition = new List<Vector3>();
        for (int i = 1; i < power; i++)
        {
            int x = point.x + offect_x * i;
            int y = point.y + offect_y * i;
            // The arm ends at the first cell off the map.
            if (!MapManager.Singleton.CheckMapPoint(x, y))
            {
                break;
            }
            ObstacleBase obs = MapManager.Singleton.GetObstacle(x, y);
            if (obs == null)
            {
                sub_areaPosition.Add(MapManager.Singleton.PointToPosition(x, y));
            }
            else if (obs.IsCanMove())
            {
                sub_areaPosition.Add(MapManager.Singleton.PointToPosition(x, y));
            }
            else if (obs.IsCanDestroy())
            {
                if (obs is PopoObstacle)
                {
                    PopoObstacle popo = obs as PopoObstacle;
                    // On a first draw the other bubble is told to redraw, so its arms now stop at
                    // this bubble, and this arm is reported as 0 with no cells; during a redraw
                    // the arm just stops before the other bubble.
                    if (!isRedraw)
                    {
                        popo.RedrawAttackArea();
                        sub_areaPosition.Clear();
                        return 0;
                    }
                    break;
                }
                else
                {
                    // The breakable obstacle's cell is included and ends the arm; its destroy
                    // notice triggers a redraw so the arm can then reach further.
                    obs.OnDestroyNotice(RedrawAttackArea);
                    sub_areaPosition.Add(MapManager.Singleton.PointToPosition(x, y));
                    break;
                };
            }
            else
            {
                // An obstacle that is neither walkable nor breakable blocks the arm before its
                // cell.
                break;
            }
        }
        areaPosition.AddRange(sub_areaPosition);
        return sub_areaPosition.Count;
    }

    /// <summary>
    /// 绘制泡泡爆炸范围
    /// </summary>
    /// <param name="areaPrefab"></param>
    /// <param name="topParent"></param>
    public virtual void DrawBombEffect()
    {
        Vector3 popoPosition = MapManager.Singleton.PointToPosition(point);
        // Type 1 shows a single effect on the bomb cell for 2 s; the cross type needs bombArea
        // from an earlier DrawAttackArea.
        if (bombAreaType == 1)
        {
            Transform prefab = GetBombEffect();
            prefab.position = popoPosition;
            GameObject.Destroy(prefab.gameObject, 2);
            return;
        }
        if (bombArea == null)
        {
            return;
        }

        float time = 1;
        // Each non-empty arm gets one effect stretched along its local z to the arm length plus
        // one, turned toward that arm and offset 28 units from the centre; an arm of 2 gives a z
        // scale of 3, and arms of length 0 get no effect.
        if (bombArea[0] != 0)
        {
            var prefab = GetBombEffect();
            prefab.localScale = new Vector3(1, 1, bombArea[0] + 1);
            prefab.localEulerAngles = new Vector3(0, -90, 0);
            prefab.position = popoPosition + new Vector3(28, 0, 0);
            GameObject.Destroy(prefab.gameObject, time);
        }

        if (bombArea[1] != 0)
        {
            var prefab = GetBombEffect();
            prefab.localScale = new Vector3(1, 1, bombArea[1] + 1);
            prefab.localEulerAngles = new Vector3(0, 90, 0);
            prefab.position = popoPosition + new Vector3(-28, 0, 0);
            GameObject.Destroy(prefab.gameObject, time);
        }

        if (bombArea[3] != 0)
        {
            var prefab = GetBombEffect();
            prefab.localScale = new Vector3(1, 1, bombArea[3] + 1);
            prefab.localEulerAngles = new Vector3(0, 180, 0);
            prefab.position = popoPosition + new Vector3(0, 0, 28);
            GameObject.Destroy(prefab.gameObject, time);
        }

        if (bombArea[2] != 0)
        {
            var prefab = GetBombEffect();
            prefab.localScale = new Vector3(1, 1, bombArea[2] + 1);
            prefab.localEulerAngles = new Vector3(0, 0, 0);
            prefab.position = popoPosition + new Vector3(0, 0, -28);
            GameObject.Destroy(prefab.gameObject, time);
        }
    }

    public void playCreatVoice()
    {
        AudioManager.Singleton.playVoice(2006);
    }

    public void playBoomVoice()
    {

    }

    private Transform GetBombEffect()
    {
        // Falls back to an empty object so callers can always set its transform and destroy it.
        GameObject prefab = Res.Singleton.InstantiateEffcet(bombEffect);
        if (prefab == null)
        {
            prefab = new GameObject("Null Bomb Effect");
        }
        return prefab.transform;
    }

    public override void destoryMe()
    {
        // Listeners run first; isDestroy is then set so any RedrawAttackArea that still reaches
        // this bubble returns at once. The shown object is removed without calling DestroyEffect.
        if (onDestroyNotice != null)
        {
            onDestroyNotice();
        }
        onDestroyNotice = null;
        isDestroy = true;
        ClearArea();
        GameObject.DestroyImmediate(mShowObj);
    }

    public void ClearArea()
    {
        foreach (GameObject areaPrefab in areas)
        {
            GameObject.DestroyImmediate(areaPrefab);
        }
    }
}
