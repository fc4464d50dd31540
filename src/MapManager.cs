/*
 * Keeps the logical state of the map grid. A 2D array indexes static obstacles by cell, and a
 * dictionary indexes every registered actor by its server id. The code converts between three
 * coordinate systems: world positions, where rows grow toward negative z; integer grid cells of
 * size unit; and server coordinates, which are world values divided by unit with z negated. Init
 * must run before any other call, because it sizes the grid and creates new bomb and prop
 * managers. Movement checks combine where a position sits inside its cell with the contents of the
 * neighbouring cell.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;
/// <summary>
/// 地图管理
/// 只做得到各种障碍物状态与改变、所属阵营改变、管理脚本等，改变地图状态的外表表现的操作，交给更高层类来来提供相应的接口
/// </summary>
public class MapManager : SingletonTemplate<MapManager> {
    //通过地图坐标为下标的二维数据访问地图上静态的障碍物
    public int mapWidth { get; private set; }//地图宽度
    public int mapHeight { get; private set; }//地图高度
    public int unit { get; private set; }//每个格子所占的单位
    /// <summary>
    /// Indexed as [x, y], with x below mapWidth and y below mapHeight; a null entry means the cell
    /// is empty.
    /// </summary>
    private ObstacleBase[,] mapObs;//地图障碍物
    /// <summary>
    /// Holds grid obstacles and also actors added through AddObjectToMapSearch, all keyed by actor
    /// id.
    /// </summary>
    private Dictionary<long, ActorBase> mapObsSearch;//基于服务器实体ID的实体实例体搜索
    public PopoManager popoManager { get; private set; }
    public MapPropsManager mapPropsManager { get; private set; }
    /// <summary>
    /// 生成地图数据
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="unit"></param>
    public void Init(int width, int height, int unit) {
        this.mapWidth = width;
        this.mapHeight = height;
        //创建地图数组
        this.mapObs = new ObstacleBase[width, height];
        this.mapObsSearch = new Dictionary<long,ActorBase>();
        this.unit = unit;
		// A zero unit falls back to 56, so the conversion methods below do not divide by zero
		// after Init.
		if (this.unit == 0) {
			this.unit = 56;
		}
        // Each Init replaces both managers along with the grid and the index, dropping any
        // previous state.
        popoManager = new PopoManager();
        mapPropsManager = new MapPropsManager();
    }
    /// <summary>
    /// 获取地图坐标尺寸
    /// </summary>
    /// <returns>The map preferred size.</returns>
    public Vector2 GetMapPreferredSize() {
        // For example, a 15 by 13 map with unit 56 gives a size of 840 by 728 in world units.
        Vector2 size = new Vector2(mapWidth * unit, mapHeight * unit);
        return size;
    }
    /// <summary>
    /// 获取地图物件的定位坐标
    /// </summary>
    /// <returns>The map pivot position.</returns>
    /// <param name="pivot">Pivot.</param>
    public Vector3 GetMapPivotPosition(Vector2 pivot) {
        // The pivot is a fraction of the map size; on that 840 by 728 map, pivot (0.5, 0.5) gives
        // (420, 0, -364), with y mapped onto negative z.
        Vector2 size = GetMapPreferredSize();
        float x = size.x * pivot.x;
        float y = size.y * pivot.y;
        return new Vector3(x, 0, -y);
    }
    /// <summary>
    /// 添加障碍物
    /// </summary>
    /// <param name="obsObject">Obs object.</param>
    public void AddObstacle(ObstacleBase obsObject) {
        // Points outside the grid are ignored without a log. An occupant already in the cell is
        // destroyed and its cell cleared before the id check runs, so a rejected duplicate id
        // still leaves the cell empty.
        MapPoint point = obsObject.point;
        if (!CheckMapPoint(point))
            return;
        if (mapObs[point.x, point.y] != null) {
            Logger.err("当前坐标点上有障碍物了" + point.ToString());
            mapObs[point.x, point.y].destoryMe();
            mapObs[point.x, point.y] = null;
        }
        long id = obsObject.getActorId();
        if (mapObsSearch.ContainsKey(id)) {
            Logger.err("添加了重复的地图对象ID");
            return;
        }
        mapObs[point.x, point.y] = obsObject;
        mapObsSearch.Add(obsObject.getActorId(), obsObject);
    }
    /// <summary>
    /// 添加实体物件到地图管理
    /// </summary>
    /// <param name="ab"></param>
    public void AddObjectToMapSearch(ActorBase ab) {
        // Registers actors that do not occupy a grid cell; an id that is already present is logged
        // and ignored.
        long id = ab.getActorId();
        if (mapObsSearch.ContainsKey(id)) {
            Debug.LogError("添加了一个存在的实体Id:" + id);
            return;
        }
        mapObsSearch.Add(id, ab);
    }
    /// <summary>
    /// 销毁地图物件
    /// </summary>
    /// <returns>The map object.</returns>
    /// <param name="id">Identifier.</param>
    public void DestroyMapObject(long id) {
        // Finds any actor type, but only the id index is updated here; grid cells are cleared only
        // by RemoveObstacle.
        ActorBase ob = GetObstacleById<ActorBase>(id);
        if (ob == null) {
            return;
        }
        RemoveActorObject(ob);
        ob.destoryMe();
    }
       
    /// <summary>
    /// 移除障碍物
    /// </summary>
    /// <returns><c>true</c>, if obstacle was removed, <c>false</c> otherwise.</returns>
    /// <param name="obs">Obs.</param>
    public bool RemoveObstacle(ObstacleBase obs) {
        // Clears the cell at the obstacle's point no matter which obstacle is stored there. It
        // does not destroy the object, and it returns false for out-of-range points or empty
        // cells.
        if (obs == null)
            return false;
        if (!CheckMapPoint(obs.point))
            return false;
		if (mapObs[obs.point.x, obs.point.y] == null)
			return false;
        mapObs[obs.point.x, obs.point.y] = null;
        mapObsSearch.Remove(obs.getActorId());
        return true;
    }
    /// <summary>
    /// 移除地图索引中的物件
    /// </summary>
    /// <param name="ab"></param>
    /// <returns></returns>
    public bool RemoveActorObject(ActorBase ab) {
        return mapObsSearch.Remove(ab.getActorId());
    }
    /// <summary>
    /// 根据Id获取障碍物
    /// </summary>
    /// <returns>The obstacle by identifier.</returns>
    /// <param name="id">Identifier.</param>
    public ObstacleBase GetObstacleById(long id) {
        // Returns null both when the id is unknown and when the actor found is not an obstacle.
        ActorBase obs = null;
        mapObsSearch.TryGetValue(id, out obs);
        if (obs is ObstacleBase) {
            return obs as ObstacleBase;
        }
        return null;
    }
    public T GetObstacleById<T> (long id) where T :ActorBase{
        ActorBase obs = null;
        mapObsSearch.TryGetValue(id, out obs);
        if (obs is T) {
            return obs as T;
        }
        return null;
    }
    /// <summary>
    /// 获取地图障碍物
    /// </summary>
    /// <returns>The obstacle.</returns>
    /// <param name="point">Point.</param>
    public ObstacleBase GetObstacle(MapPoint point) {
        return GetObstacle(point.x, point.y);
    }
    public ObstacleBase GetObstacle(int x, int y) {
        if (!CheckMapPoint(x, y))
            return null;
        return mapObs[x, y];
    }
    /// <summary>
    /// 屏幕坐标转换为地图坐标
    /// </summary>
    /// <returns>The to point.</returns>
    /// <param name="pos">Position.</param>
    public MapPoint PositionToPoint(Vector3 pos) {
        return PositionToPoint(pos.x, pos.z);
    }
    public MapPoint PositionToPoint(float w_x,float w_z) {
		// The cast truncates toward zero, so small negative values still map to column 0.
		int x = (int)(w_x / unit);
        // The cast applies to w_z before negation and integer division; with unit 56, z = -84.7
        // becomes -84, then 84, then 84 / 56 = 1.
        int y = -(int)w_z / unit;
        return new MapPoint(x, y);
    }
    /// <summary>
    /// 屏幕坐标转换为地图坐标
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="point"></param>
    public void SetToPoint(Vector3 pos, ref MapPoint point) {
        int x = (int)(pos.x / unit);
        int y = -(int)pos.z / unit;
        point.x = x;
        point.y = y;
    }
    /// <summary>
    /// 地图坐标转换为屏幕坐标
    /// </summary>
    /// <returns>The to position.</returns>
    /// <param name="point">Point.</param>
    public Vector3 PointToPosition(MapPoint point) {
        return PointToPosition(point.x, point.y);
    }
    public Vector3 PointToPosition(int x,int y) {
        // Gives the cell center using integer half units; with unit 56, cell (2,1) maps to (140,
        // 0, -84).
        int w_x = x * unit + unit / 2;
        int w_z = -y * unit - unit / 2;
        return new Vector3(w_x, 0, w_z);
    }
    /// <summary>
    /// 判断地图坐标是否约等于屏幕坐标
    /// </summary>
    /// <returns><c>true</c>, if point equal position was ased, <c>false</c> otherwise.</returns>
    /// <param name="point">Point.</param>
    /// <param name="position">Position.</param>
    public bool PointEqualPosition(ref MapPoint point, Vector3 position) {
        // Returns whether the position is still in the given cell; when it is not, the point is
        // updated in place to the new cell, which lets callers track cell changes with one object.
        int x = (int)(position.x / unit);
        int y = -(int)position.z / unit;
        bool isEqual = point.Equals(x, y);
        if (!isEqual) {
            point.x = x;
            point.y = y;
        }
        return isEqual;
    }
    /// <summary>
    /// 检查地图坐标是否正确
    /// </summary>
    /// <returns><c>true</c>, if map point was checked, <c>false</c> otherwise.</returns>
    /// <param name="point">Point.</param>
    private bool CheckMapPoint(MapPoint point) {
        return CheckMapPoint(point.x, point.y);
    }

	public bool CheckMapPoint(int x,int y){
		// Valid cells run from 0 to mapWidth - 1 and 0 to mapHeight - 1.
		if (x >= mapWidth || y >= mapHeight || x < 0 || y < 0) {
			//越界了
			return false;
		}
		return true;
	}

    /// <summary>
    /// Inside a cell, moving is always allowed until the position passes 0.75 of the cell in a
    /// positive direction or falls below 0.25 in a negative one. Only then is the neighbouring cell
    /// checked. For example, with unit 56, x = 150 gives 2.68, and since 0.68 &lt; 0.75, moving +x
    /// is allowed. At x = 160 the value is 2.857, so cell 3 is checked. With a diagonal dir, the
    /// first axis that still has room returns true.
    /// </summary>
    public bool IsCanMove(MapPoint dir, Vector3 pos, int throughType = -1) {
        float posX = pos.x / unit;
        float posY = -(pos.z / unit);
        int x = (int)posX;
        int y = (int)posY;
        if (dir.x != 0) {
            float dx = posX - x;
            if (dir.x > 0 && dx < 0.75f) {
                return true;
            }
            if (dir.x < 0 && dx > 0.25f) {
                return true;
            }
            x += dir.x;
            if (x < 0 || x >= mapWidth) {//越界了
                return false;
            }
        }
        if (dir.y != 0) {
            float dy = posY - y;
            if (dir.y < 0 && dy > 0.25f) {
                return true;
            }
            if (dir.y > 0 && dy < 0.75f) {
                return true;
            }
            y += dir.y;
            if (y < 0 || y >= mapHeight) {//越界了
                return false;
            }
        }
        ObstacleBase ob = mapObs[x, y];
        return MoveThroughCheck(ob, throughType);
    }

    public bool IsCanMove(float px, float py, int throughType = -1) {
        // Takes server coordinates in cell units and has no bounds check, so callers must pass
        // values inside the grid or the array access throws.
        int x = (int)px;
        int y = (int)py;
        ObstacleBase ob = mapObs[x, y];
        return MoveThroughCheck(ob, throughType);
    }

    /// <summary>
    /// Server positions keep the row in z, which is passed as the second grid coordinate.
    /// </summary>
    public bool IsCanMove(Vec3 pos, int throughType = -1) {
        return IsCanMove(pos.x, pos.z, throughType);
    }
    /// <summary>
    /// 穿透判断
    /// </summary>
    /// <param name="ob">被测的障碍物对象</param>
    /// <param name="throughType">穿透类型：0穿箱子，1泡泡，其他按障碍物自身判断</param>
    /// <returns></returns>
    private bool MoveThroughCheck(ObstacleBase ob,int throughType) {
        // An empty cell is always passable. Type 0 passes anything except SpecificIndomindrunk,
        // type 1 passes only bomb obstacles, and any other value defers to the obstacle's own
        // rule.
        if (ob == null) {
            return true;
        }
        switch (throughType) {
            case 0://穿箱子
                return ob.GetMoveType() != SpecificType.SpecificIndomindrunk;
            case 1://泡泡
                return ob is PopoObstacle;
            default:
                return ob.IsCanMove();
        }
    }
    /// <summary>
    /// 屏幕坐标转服务器坐标
    /// </summary>
    /// <returns>The to server point.</returns>
    /// <param name="position">Position.</param>
    public void PositionToServerPoint(Vector3 position,ref Vec3 vec) {
        // World to server coordinates divides by unit and negates z; with unit 56, (140, 0, -84)
        // gives (2.5, 0, 1.5).
        vec.x = position.x / unit;
        vec.y = 0;
        vec.z = -position.z / unit;
    }
    public Vec3 PositionToServerPoint(Vector3 position) {
        Vec3 vec = new Vec3();
        vec.x = position.x / unit;
        vec.y = 0;
        vec.z = -position.z / unit;
        return vec;
    }
    /// <summary>
    /// 服务端坐标转屏幕坐标
    /// </summary>
    /// <returns>The point to position.</returns>
    /// <param name="vec">Vec.</param>
    public void ServerPointToPosition(Vec3 vec, ref Vector3 position) {
        position.x = vec.x * unit;
        position.y = 0;
        position.z = -vec.z * unit;
    }
    public Vector3 ServerPointToPosition(Vec3 vec) {
        Vector3 position = Vector3.zero;
        ServerPointToPosition(vec, ref position);
        return position;
    }
    public void ServerPointToPosition(float x,float z, ref Vector3 position) {
        // The inverse of PositionToServerPoint: it multiplies by unit, negates z and always sets y
        // to 0.
        position.x = x * unit;
        position.y = 0;
        position.z = -z * unit;
    }
    public bool WorldPointEqualsMapPoint(Vector3 pos,MapPoint point) {
        MapPoint sPoint = PositionToPoint(pos);
        return sPoint.Equals(point);
    }

    public override void Destroy()
    {
		// The loader is stopped first, so its coroutine cannot keep creating objects while the
		// preloaded bundles and asset managers are being cleared. After that the base teardown
		// runs, and the stored singleton instance is cleared.
		SingletonBehaviourTemp<MapLoder>.Singleton.Destroy();
        SingletonTemplate<MapPreLoading>.Singleton.ClearAll();
        SingletonTemplate<ModelAssetManager>.Singleton.ClearAllAsset();
        SingletonTemplate<ModelAssetManager>.Singleton.Destroy();
        SingletonTemplate<AudioAssetManager>.Singleton.DestroyAllFightAudioClipAb();
        base.Destroy();
        mSingleton = null;
    }
}
