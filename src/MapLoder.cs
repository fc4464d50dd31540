/*
 * Drives map loading from start to finish. StartLoadMap creates the scene roots and asks
 * MapPreLoading to load the map. When loading finishes, MapManager is initialized from the width,
 * height and unit in the map config. A coroutine then places floor blocks and edge decorations,
 * then drops, bombs and obstacles, and finally the roles, reporting progress to MapService at each
 * stage. Roles that arrive before role loading begins wait in a static queue and are merged in at
 * that point. Prefabs taken from asset bundles are cached by resource id, and Destroy hides the
 * map and stops the loading coroutine.
 */
using Data.Beans;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Message;
public class MapLoder : SingletonBehaviourTemp<MapLoder> {

    /// <summary>
    /// Ids of the coroutines started by LoadMapFinished, kept so Destroy can stop them; it stays
    /// null until a load has finished preloading.
    /// </summary>
    private List<long> startUpCoroutineId;
    private Transform mapDecorateRoot;
    private Transform mapObsRoot;
    public Transform mapRoot { get; private set; }
	public string mapName{get { return SingletonTemplate<MapPreLoading>.Singleton.mapName; } }
    /// <summary>
    /// Caches bundle assets by resource id so each prefab is loaded once and instantiated many
    /// times. A failed LoadAsset is cached as null, so later requests for that id log the error
    /// again without retrying the load.
    /// </summary>
    private Dictionary<int, GameObject> mapObjects = new Dictionary<int, GameObject>();
    private List<MapObs> mapObsInfo = new List<MapObs>();
    private List<MapRole> mapObsRoleInfo = new List<MapRole>();
    private List<DropItemInfo> dropItemInfo = new List<DropItemInfo>();
    private List<BombInfo> bombInfo = new List<BombInfo>();
    /// <summary>
    /// Returns the live list itself, which also holds roles merged in from the pending queue once
    /// role loading starts.
    /// </summary>
    public List<MapRole> MapRoles { get { return mapObsRoleInfo; } }
    /// <summary>
    /// 开始加载一个地图
    /// </summary>
    /// <param name="mapId"></param>
    public void StartLoadMap(int mapId) {       
        CreateRoot();
        SingletonTemplate<MapPreLoading>.Singleton.Load(mapId, LoadMapFinished, LoadPreMapProgress, LoadMapError);
    }
    /// <summary>
    /// The server lists are stored after the load request is sent; StartLoadObstacle and
    /// StartLoadActorObject read them later from the decoration coroutine.
    /// </summary>
    public void StartLoadMap(ResMapAllInfo res) {
        StartLoadMap(res.mapId);
        BattingData.mapId = res.mapId;
        mapObsInfo = res.obss;
        mapObsRoleInfo = res.roles;
        dropItemInfo = res.drops;
        bombInfo = res.bombs;
    }
    /// <summary>
    /// 加载平台给的障碍物数据
    /// </summary>
    public void StartLoadObstacle() {
        // Drop items use the server x as world x and the server y as world z with height 0, and
        // the same position is passed for both position arguments.
        foreach (var v in dropItemInfo) {
            Message.Vec3 pos = new Vec3() { x = v.x, y = 0, z = v.y };
            SingletonTemplate<MapManager>.Singleton.mapPropsManager.CreatorMapProp(v.id, v.itemId, pos, pos, true);
        }
        // A single position buffer is reused by ref for every bomb; ServerPointToPosition
        // overwrites all three components each time.
        Vector3 pos_1 = new Vector3();
        foreach (var v in bombInfo) {
            SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(v.x, v.y, ref pos_1);
            SingletonTemplate<MapManager>.Singleton.popoManager.CreatePopo(pos_1, v.id, v.itemId, v.power, v.decorateId);
        }
        // Each obstacle goes in the grid cell given by truncating its server coordinates, for
        // example 3.7 becomes cell 3. It is then placed at that cell's center, not at the raw
        // coordinates. Unknown model ids and cells that are already occupied are logged and
        // skipped.
        foreach (var iter in mapObsInfo) {
            t_mapObsBean bean = BeanFactory.getMapObsBean(iter.modelId);
            if (bean == null) {
                Logger.err("找不到对应的障碍物:" + iter.modelId);
                continue;
            }
            MapPoint point = new MapPoint((int)iter.x, (int)iter.y);
            ObstacleBase obs = SingletonTemplate<MapManager>.Singleton.GetObstacle(point);
            if (obs != null) {
                Logger.err("当前位置有障碍物:" + point.ToString());
                continue;
            }
            GameObject go = CreateMapObject(bean.resId, SingletonTemplate<MapManager>.Singleton.PointToPosition(point), mapObsRoot);
            // If the prefab cannot be created, no ObstacleBase is registered, so the cell stays
            // walkable.
            if (go != null) {
                obs = new ObstacleBase(iter.modelId, ActorType.Normal, ActorCamp.CampOther, iter.id);
                obs.Init(point, bean);
                obs.ChangeShowObj(go);
                SingletonTemplate<MapManager>.Singleton.AddObstacle(obs);
            }
        }
    }
    /// <summary>
    /// Creates the role's model, attaches its wing and places it at the scaled server position. It
    /// then registers an actor whose type depends on who the role is. The local player becomes
    /// MainCityPlayer, and its carried item is copied into BattingData. Other roles with camp 0
    /// become Player in CampPlayer; every other camp value becomes EnemyPlayer in CampEnemy.
    /// </summary>
    public void LoadMapRole(Message.MapRole role) {
        int campCode_1 = 0;
        long localRoleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        GameObject go = CreatePlayerModel(role);
        if (go == null) {
            Debug.LogError("加载英雄模型错误");
            return;
        }
        SetRoleWing(go, role.wingId);
        Vector3 pos = new Vector3();
        // This overwrites the unscaled position that CreatePlayerModel set; server coordinates are
        // multiplied by unit and z is negated.
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(role.x, role.y, ref pos);
        go.transform.localPosition = pos;
        ActorParam aparam = new ActorParam();
        aparam.skinId = role.skinId;
        if (role.roleId == localRoleId) {
            Actor mainPlayer = SingletonTemplate<ActorManager>.Singleton.create(role.heroId, ActorType.MainCityPlayer, ActorCamp.CampPlayer, go, aparam, role.roleId, true);
            mainPlayer.setBasePropertyFormService(role);
            BattingData.useItemId = role.carryItemId;
            BattingData.itemNum = role.carryItemCount;
        } else {
            if (role.camp == campCode_1) {
                Actor pactor = SingletonTemplate<ActorManager>.Singleton.create(role.heroId, ActorType.Player, ActorCamp.CampPlayer, go, aparam, role.roleId, true);
                pactor.setBasePropertyFormService(role);
            } else {
                Actor pactor = SingletonTemplate<ActorManager>.Singleton.create(role.heroId, ActorType.EnemyPlayer, ActorCamp.CampEnemy, go, aparam, role.roleId, true);
                pactor.setBasePropertyFormService(role);
            }
        }
    }
    private GameObject CreatePlayerModel(MapRole role) {
        string model = HeroSkinTools.GetHeroSkinModelName(role.skinId);
		GameObject go = SingletonTemplate<Res>.Singleton.InstantiateModel(model);
        if (go == null)
            return null;
        // Uses raw server units; LoadMapRole replaces this with the scaled local position right
        // after.
        go.transform.position = new UnityEngine.Vector3(role.x, 0, role.y);
        return go;
    }
    /// <summary>
    /// 设置玩家翅膀
    /// </summary>
    /// <param name="role">Role.</param>
    /// <param name="wingId">Wing identifier.</param>
    private void SetRoleWing(GameObject role, int wingId) {
        // A wing id of 0 means no wing; ids with no wing entry are skipped the same way, without a
        // log.
        if (wingId == 0) {
            return;
        }
        t_wingBean wing = BeanFactory.getWingBean(wingId);
        if (wing == null) {
            return;
        }

        GameObject wingPreb = SingletonTemplate<Res>.Singleton.InstantiateModel(wing.t_model);
        HeroAnimation anim = role.GetComponent<HeroAnimation>();
        // The wing is parented to the HeroAnimation wing point with identity local transforms, so
        // it follows that point exactly.
        wingPreb.transform.SetParent(anim.wingPoint);
        wingPreb.transform.localPosition = Vector3.zero;
        wingPreb.transform.localEulerAngles = Vector3.zero;
        wingPreb.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// 加载泡泡
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="pos"></param>
    public GameObject LoaderPopoObject(int itemId, Vector3 pos, ref t_bombBean bean,int resId = 0) {
        bean = BeanFactory.getBombBean(itemId);
        if (bean == null) {
            Logger.err("找不到对应的泡泡:" + itemId);
            return null;
        }
        if (resId != 0) {
            GameObject obj = CreateMapObject(resId, pos, mapObsRoot);
            if (obj) {
                return obj;
            }
        }
        GameObject go = CreatePopo(bean.resId, pos, mapObsRoot);
        return go;
    }
    /// <summary>
    /// Can be called repeatedly: each root is created only when missing. Unity's null check also
    /// treats destroyed objects as missing. The decoration and obstacle roots sit at the origin
    /// under mapRoot.
    /// </summary>
    private void CreateRoot() {
        if (!mapRoot) {
            mapRoot = new GameObject("mapRoot").transform;
            mapRoot.position = Vector3.zero;
            mapRoot.localScale = Vector3.one;
        }
        //地图装饰根节点
        if (!mapDecorateRoot) {
            mapDecorateRoot = new GameObject("mapDecorateRoot").transform;
            mapDecorateRoot.SetParent(mapRoot);
            mapDecorateRoot.localPosition = Vector3.zero;
            mapDecorateRoot.localScale = Vector3.one;
        }
        //地图障碍物根节点
        if (!mapObsRoot) {
            mapObsRoot = new GameObject("mapObsRoot").transform;
            mapObsRoot.SetParent(mapRoot);
            mapObsRoot.localPosition = Vector3.zero;
            mapObsRoot.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// 加载地图错误
    /// </summary>
    private void LoadMapError() {
        Logger.err("地图加载错误");
    }
    /// <summary>
    /// Maps preload progress from 0 to 1 onto about the first third of the bar; for example v = 0.5
    /// gives (int)(50 / 3) = 16.
    /// </summary>
    private void LoadPreMapProgress(float v) {
        SingletonTemplate<MapService>.Singleton.reqLoadMapState((int)(v * 100 / 3));
    }
    private void LoadMapProgress(int p) {
        SingletonTemplate<MapService>.Singleton.reqLoadMapState(p);
    }
    /// <summary>
    /// 加载地图装饰完成回调
    /// </summary>
    private void LoadMapFinished() {
        // Random.Range with ints excludes the maximum, so this reports a value from 30 to 39.
        LoadMapProgress(UnityEngine.Random.Range(30, 40));
        Hashtable mapConfig = SingletonTemplate<MapPreLoading>.Singleton.MapConfig;
        int mapWidth = mapConfig.HashToInt("width");
        int height = mapConfig.HashToInt("height");
        int unit = mapConfig.HashToInt("unit");
        CreateMapDataModel(mapWidth, height, unit);//创建地图数据模型
        // Each finished load replaces the list, so Destroy stops only the coroutines of the latest
        // load.
        startUpCoroutineId = new List<long>();
        startUpCoroutineId.Add(CoroutineManager.Singleton.startCoroutine(CreateMapDecorateObject(mapWidth, height, unit)));
    }
    private void LoadObsTest() {
        List<MapObs> listObs = new List<MapObs>();
        for (int i = 0; i < 10; i++) {
            MapObs obs = new MapObs();
            obs.id = i;
            obs.modelId = 1;
            Vector3 pos = SingletonTemplate<MapManager>.Singleton.PointToPosition(i, i);
            obs.x = pos.x;
            obs.y = pos.z;
            listObs.Add(obs);
        }
    }
    /// <summary>
    /// 生成地图装饰对象
    /// </summary>
    /// <returns>The map decorate object.</returns>
    /// <param name="mapWidth">Map width.</param>
    /// <param name="height">Height.</param>
    /// <param name="unit">Unit.</param>
    private IEnumerator CreateMapDecorateObject(int mapWidth, int height, int unit) {
        Hashtable mapDecorateConfig = SingletonTemplate<MapPreLoading>.Singleton.MapDecorateConfig;
        int[] blocks = mapDecorateConfig.HashArrayListToIntArr("block");
        int blockLength = blocks.Length;
        int blockIndex = 0;
        int offect = unit / 2;
        for (int y = 0; y < height; y++) {
            for (int x = 0; x < mapWidth; x++) {
                if (blockIndex >= blockLength) {
                    Logger.err("生成地块出错:地块数量不够");
                    break;
                }
                Vector3 pos = new Vector3(x * unit + offect, 0, y * -unit - offect);
                CreateMapObject(blocks[blockIndex++], pos, mapDecorateRoot);
            }
        }
        // Waiting one fixed update between the floor blocks and the edges spreads the
        // instantiation over more than one frame.
        yield return new WaitForFixedUpdate();
        // Each edge entry supplies its own resource id, local position and rotation angle around
        // y.
        Hashtable[] edge = mapDecorateConfig.HashToHashArr("edge");
        foreach (Hashtable v in edge) {
            int resId = v.HashToInt("resId");
            Vector3 pos = new Vector3(v.HashToFloat("x"), v.HashToFloat("y"), v.HashToFloat("z"));
            float angle = v.HashToFloat("angle");
            CreateMapObject(resId, pos, mapDecorateRoot, angle);
        }
        LoadMapProgress(UnityEngine.Random.Range(30, 60));
        // Obstacles, drops and bombs are placed before roles are loaded, so the grid is filled
        // before any actor is created.
        StartLoadObstacle();//加载障碍物
        LoadMapProgress(UnityEngine.Random.Range(60, 90));
        yield return new WaitForFixedUpdate();
        // The flag set inside this call marks the point after which LoadSingleMapRole loads roles
        // immediately instead of queuing them.
        StartLoadActorObject();
        LoadMapProgress(UnityEngine.Random.Range(90, 100));
        // A half-second pause comes before the final 100 is reported.
        yield return new WaitForSeconds(0.5f);
        LoadMapProgress(100);
    }
    /// <summary>
    /// 根据资源ID创建对应的地图对象
    /// </summary>
    /// <returns>The map object.</returns>
    /// <param name="resId">Res identifier.</param>
    /// <param name="pos">Position.</param>
    /// <param name="parent">Parent.</param>
    private GameObject CreateMapObject(int resId, Vector3 pos, Transform parent, float angle = 0) {
        t_resourcesBean bean = BeanFactory.getResourcesBean(resId);
        if (bean == null)
            return null;
        GameObject go = null;
        if (!mapObjects.TryGetValue(resId, out go)) {
            AssetBundle mapBundle = SingletonTemplate<MapPreLoading>.Singleton.GetBundle(resId);
            if (mapBundle == null) {
                Debug.LogError("获取Ab错误:" + bean.t_name);
                return null;
            }
            go = mapBundle.LoadAsset<GameObject>(bean.t_name);
            mapObjects.Add(resId, go);
        }
        if (go == null) {
            Debug.LogError("Load GameObject错误:" + bean.t_name);
            return null;
        }
        // SetParent keeps the world pose, so scale, position and rotation are overwritten
        // afterwards to make them local to the parent.
        GameObject retObj = Instantiate(go) as GameObject;
        retObj.transform.SetParent(parent);
        retObj.transform.localScale = Vector3.one;
        retObj.transform.localPosition = pos;
        retObj.transform.localEulerAngles = new Vector3(0, angle, 0);
        return retObj;
    }
    /// <summary>
    /// 创建泡泡
    /// </summary>
    /// <returns>The popo.</returns>
    /// <param name="resId">Res identifier.</param>
    /// <param name="pos">Position.</param>
    /// <param name="parent">Parent.</param>
    private GameObject CreatePopo(int resId, Vector3 pos, Transform parent) {
        GameObject retObj;
        t_resourcesBean res = BeanFactory.getResourcesBean(resId);
        if (res == null) {
            return null;
        }
        retObj = SingletonTemplate<Res>.Singleton.InstantiateModel(res.t_name);
        if (retObj == null) {
            Logger.err("加载泡泡失败:" + res.t_name);
            return null;
        }
        retObj.transform.SetParent(parent);
        retObj.transform.localScale = Vector3.one;
        retObj.transform.localPosition = pos;

        return retObj;
    }
    /// <summary>
    /// 生成地图数据模型
    /// </summary>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    /// <param name="unit">Unit.</param>
    private void CreateMapDataModel(int width,int height ,int unit) {
        SingletonTemplate<MapManager>.Singleton.Init(width, height, unit);//初始化地图管理器
    }
	/// <summary>
	/// Hides the map root rather than destroying it, so CreateRoot can reuse the same roots. It
	/// returns early when no load ever reached LoadMapFinished.
	/// </summary>
	public void Destroy(){
		if (mapRoot) {
			mapRoot.gameObject.SetActive (false);
		}
        if (startUpCoroutineId == null) {
            return;
        }
        foreach (var v in startUpCoroutineId) {
            CoroutineManager.Singleton.stopCoroutine(v);
        }
    }
    /// <summary>
    /// Static, so it outlives the loader instance; it holds roles that arrive before
    /// StartLoadActorObject has run.
    /// </summary>
    private static List<MapRole> newAddMapRole = new List<MapRole>();
    private void StartLoadActorObject() {
        // The flag is set first so that roles arriving from here on bypass the queue. Queued roles
        // are then appended, camps are assigned to the whole list at once, and every role is
        // loaded.
        isStartLoadRole = true;
        if (newAddMapRole.Count > 0) {
            mapObsRoleInfo.AddRange(newAddMapRole);
            newAddMapRole.Clear();
        }
        SingletonTemplate<MapPlayerCampTools>.Singleton.SetAllCamp(mapObsRoleInfo);
        foreach (MapRole role in mapObsRoleInfo) {
            LoadMapRole(role);
        }
    }
    bool isStartLoadRole;
    /// <summary>
    /// Before role loading starts, the role is only queued and gets its camp later in the batch;
    /// afterwards it gets its camp set and is loaded at once.
    /// </summary>
    public void LoadSingleMapRole(MapRole role) {
        if (isStartLoadRole) {
            SingletonTemplate<MapPlayerCampTools>.Singleton.SetSingleCamp(role);
            LoadMapRole(role);
        } else {
            newAddMapRole.Add(role);
        }
    }
}
