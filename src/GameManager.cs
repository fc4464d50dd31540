/*
 * Boots the game and keeps it running. The GameManager singleton sets up the runtime, loads
 * configuration, attaches the helper components and drives a state machine whose state changes go
 * through changeState or the scene-loading helpers. Server push messages reach
 * GlobalServerMessageListener, which starts scene loads through GameManager. The remaining
 * singletons handle cached avatar downloads, HTTP requests, the Android back key, joystick
 * movement and memory protection, and GameManager ticks some of them each frame from Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using QFramework.Common;


/// <summary>
/// Persistent root object whose Awake, Update and lifecycle callbacks drive the rest of the
/// singletons. Subsystems reach it through SingletonBehaviour&lt;GameManager&gt;.Singleton.
/// </summary>
public class GameManager : SingletonBehaviour<GameManager>
{
	/// <summary>
	/// The integer values are the keys used when registering states, so they must stay in step with
	/// initializeGameState. Value 5 is unused, and Invalid, Character and Exit have no registered
	/// state.
	/// </summary>
	public enum GameState
	{
		Invalid = 0,                //初始化状态
		Intro = 1,                  //介绍动画
		UpdateRes = 2,              //资源检测更新
        Login = 3,					//登录选举
		Character = 4,				//角色创建
		Main = 6,					//游戏主界面
		Battle = 7,					//游戏战斗
		Exit = 8,					//退出游戏
		Loading = 9,				//加载动态数据（资源）
        InPreparation = 10,          //激斗准备状态
        Macth = 11,                 //配对页面
        UIScene = 12,
        BattleJiesuan = 13,
        BuildTeam = 14,                 //创建队伍
	}


    #region debug option

    //default is false
    [Tooltip("是否为GM工具")]
    public bool isGM = false;

    #endregion

    /// <summary>
    /// The state entered at startup, because Initialize passes CurrentState to changeState. It is
    /// serialized, so a scene can override the default Intro.
    /// </summary>
    public GameManager.GameState _CurrentState = GameManager.GameState.Intro;
    public Profession CurrentProfession = Profession.PunkBoy;
	public int CurrentMissionId = 10001;

    public bool IsDebugMode = false;

    private StateMatchine<GameManager> mStateMachine;
	/// <summary>
	/// Mirrors the last state requested through changeState. getCurrentState asks the state machine
	/// instead.
	/// </summary>
	public GameManager.GameState CurrentState
	{
		get
		{
			return _CurrentState;
		}
		set
		{
			_CurrentState = value;
		}
	}

	/// <summary>
	/// Both fields start at the same scene name, so the first assignment to CurrentScene leaves
	/// mLastScene at that value.
	/// </summary>
	private string mCurrentScene = "TGame_Login";
	private string mLastScene = "TGame_Login";

    /// <summary>
    /// Each assignment moves the old value into mLastScene, so only one step of history is kept.
    /// </summary>
    public string CurrentScene
    {
        get { return mCurrentScene; }
        set
        {
            mLastScene = mCurrentScene;
            mCurrentScene = value;
        }
    }

    /// <summary>
    /// Reads always yield Low, and assignments are ignored.
    /// </summary>
    public EffectLodLevel EffectLevel
    {
        get { return EffectLodLevel.Low; }
        set { }
    }

    public override void Start()
    {
        base.Start();
    }

	public override void Awake()
	{
        base.Awake();
        DeviceDetector.resetResolution();
        Debuger.Log("Game Start, Debuger");
        Debug.Log("Game Start, Debug");
        Debug.Log("平台类型:" + Application.dataPath);
        Debug.Log("获取该平台StreamingAssets(只读)文件夹路径:" + Application.streamingAssetsPath);
        Debug.Log("获取该平台persistentDataPath(读写)文件夹路径:" + Application.persistentDataPath);
        Debug.Log("获取该平台临时数据路径(只读)文件夹路径:" + Application.temporaryCachePath);
        // Clears the asset bundle cache on every launch, before any loading starts.
        Caching.CleanCache();
		Debuger.Log("----Application Awake-----");
		Debug.Log("----Application Awake-----");
		Application.runInBackground = true;
		Application.targetFrameRate = 60;

        // Subscribed before GameConfig setup, so log messages from setup onward reach
        // Debuger.OnSystemLog.
        Application.logMessageReceived += handleGlobalLog;
		
		// The target frame rate of 60 only takes effect on most platforms while vSyncCount is 0.
		QualitySettings.vSyncCount = 0;
		Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

        //资源路径等变量配置初始化
        Debug.Log("开始初始化配置,GameConfig...");
        // When configuration fails, Application.Quit is requested and Initialize is skipped, so no
        // state machine or services are created.
        if (!GameConfig.initialize())
        {
            Debug.LogError("无法初始化配置,GameConfig,程序退出!");
            Application.Quit();
        }
        else
        {
            Initialize();
        }
	}

    void Initialize() {
        Debug.Log("初始化配置结束,GameConfig成功");
        // Keeps this object alive across scene loads, so the components attached to it later
        // survive scene changes.
        DontDestroyOnLoad(GameObjectExt);
		Debug.Log("---内存加密开始---");
        // Memory protection is set up before any config data is loaded into obscured values.
        ObscuredUser.init();
		Debug.Log("---内存加密结束---");

        // In debug mode the bean tables are loaded here, at startup, with the same open/load/kill
        // sequence that loadPreuseData uses.
        if (IsDebugMode)
        {
            SingletonTemplate<ConfLoader>.Singleton.init("CONF_PASSWORD_PLACEHOLDER");
            BeanFactory.loadAll();
            SingletonTemplate<ConfLoader>.Singleton.kill();
        }
        Debug.Log("---initializeSingleton begin---");
        initializeSingleton();
		initializeGameState();
		// The state machine must exist before this call; changeState does nothing while
		// mStateMachine is null.
		changeState(CurrentState);
		Debug.Log("---Debuger.Enabled---");
		Debuger.Enabled = true;
		
		SingletonTemplate<GlobalServerMessageListener>.Singleton.Init();
    }

	public override void Update()
	{
		base.Update();
        // Update can run before Initialize has built the state machine, or after OnDestroy has
        // cleared it, hence the null check.
        if (mStateMachine != null)
        {
            mStateMachine.update();
        }
        SingletonTemplate<WindowManager>.Singleton.onUpdate(Time.deltaTime);
        SingletonTemplate<ConnectManager>.Singleton.update(Time.fixedDeltaTime);
        SingletonTemplate<IPhoneInputMrg>.Singleton.update();
	}

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (mStateMachine != null)
        {
            mStateMachine.clear();
            mStateMachine = null;
        }
        // Stops the connection only when this instance is the registered singleton, so destroying
        // another GameManager instance leaves the live connection running.
        if (GameManager.Singleton != null && GameManager.Singleton == this)
        {
            SingletonTemplate<ConnectManager>.Singleton.stop();
        }
        
        TalkingDataGA.OnEnd();
    }

    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        TalkingDataGA.OnKill();
    }

    public override void OnApplicationPause(bool paused)
    {
        // These checks run only on resume (paused == false). The listener is told about both
        // directions.
        if (!paused)
        {
            DeviceDetector.resetResolution();
            IllegalProcessChecker.CheckImmediately();
        }
        SingletonTemplate<GlobalServerMessageListener>.Singleton.OnApplicationPause(paused);
    }

	private void initializeSingleton()                  //单例初始化
	{
        // Attaches the shared helper components to the persistent objects. getOrAddComponent keeps
        // a repeated call from adding duplicates.
        GameObjectExt.getOrAddComponent<CrossThreadQueue>();
        gameObject.getOrAddComponent<CoroutineManager>();
        GameObjectExt.getOrAddComponent<MonoObjectPool>();
        gameObject.getOrAddComponent<AudioManager>();
        gameObject.getOrAddComponent<SDKHandler>();
        gameObject.getOrAddComponent<QuickManager>();
        cn.sharesdk.unity3d.ShareSDK comp = gameObject.getOrAddComponent<cn.sharesdk.unity3d.ShareSDK>();
        SingletonTemplate<ShareMrg>.Singleton.initSdk(comp);

        // Sends an event through the global dispatcher after the components and the share SDK are
        // in place.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 10101);
    }

    public void initAssets(){
        loadPreuseData();
        SingletonTemplate<WindowManager>.Singleton.initAllWindows();
        initServices();
    }
    
    public void initServices() {        

        // WaitData is initialized before any service, ahead of the services' initService calls.
        SingletonBehaviour<WaitData>.Singleton.Init();

        Debug.Log("------initServices start----------");
        SingletonTemplate<LoginService>.Singleton.initService();
        SingletonTemplate<MapService>.Singleton.initService();
        SingletonTemplate<FightService>.Singleton.initService();
        SingletonTemplate<ChatService>.Singleton.initService();
        SingletonTemplate<BagService>.Singleton.initService();
        SingletonTemplate<MallStoreService>.Singleton.initService();
        SingletonTemplate<FriendService>.Singleton.initService();
        SingletonTemplate<TeamService>.Singleton.initService();
        SingletonTemplate<TaskService>.Singleton.initService();
        SingletonTemplate<RuneService>.Singleton.initService();
        SingletonTemplate<MailService>.Singleton.initService();
        SingletonTemplate<ChallengeService>.Singleton.initService();
        SingletonTemplate<SignInService>.Singleton.initService();
        SingletonTemplate<CardService>.Singleton.initService();
        SingletonTemplate<BombService>.Singleton.initService();
        SingletonTemplate<PlayerService>.Singleton.initService();
        SingletonTemplate<BoxService>.Singleton.initService();
        SingletonTemplate<RechargeService>.Singleton.initService();
        Debug.Log("------initServices end----------");
    }

	private void loadPreuseData(){

        Debug.Log("---load preuser data");

        // The loader has to stay open while BeanFactory and the containers read their binary data.
        // kill closes it once all of them are done.
        SingletonTemplate<ConfLoader>.Singleton.init("CONF_PASSWORD_PLACEHOLDER");
        BeanFactory.loadAll();

        // 语言包数据加载
        Data.Containers.GameDataManager.Instance.LanguageContainer.loadDataFromBin();
        Data.Containers.GameDataManager.Instance.t_globalContainer.loadDataFromBin();
        SingletonTemplate<ConfLoader>.Singleton.kill();

        Debug.Log("---load preuser data end");
	}

    void handleGlobalLog(string logString, string stackTrace, LogType type)
    {
        Debuger.OnSystemLog(logString, stackTrace, type);
    }


    /// <summary>
    /// Registers one state object per GameState key. A key that is not registered here cannot be
    /// entered, for example Exit.
    /// </summary>
    public void initializeGameState()
	{
		mStateMachine = new StateMatchine<GameManager>(this);

        mStateMachine.registerState((int)GameState.Intro,			new GameIntroState());
        mStateMachine.registerState((int)GameState.UpdateRes,		new GameUpdateState());
        mStateMachine.registerState((int)GameState.Login,			new GameLoginState());
		mStateMachine.registerState((int)GameState.Loading,			new GameLoadingState());
        mStateMachine.registerState((int)GameState.Main,			new GameMainState());
        mStateMachine.registerState((int)GameState.InPreparation,   new GameInPreparationState());
        mStateMachine.registerState((int)GameState.Battle,			new GameBattleState());
        mStateMachine.registerState((int)GameState.Macth,          new GameMacthState());
        mStateMachine.registerState((int)GameState.UIScene, new GameUISceneState());
        mStateMachine.registerState((int)GameState.BattleJiesuan, new GameBattleJiesuanState());
        mStateMachine.registerState((int)GameState.BuildTeam, new GameBuildTeam());
	}

    /// <summary>
    /// Casts the state machine's integer key back to the enum. This throws if called before
    /// initializeGameState.
    /// </summary>
    public GameState getCurrentState ()
    {
        return (GameState)mStateMachine.getCurrentState();
    }

    /// <summary>
    /// The state to enter after Loading finishes. loadScene and loadSceneWithLoadingParam set it
    /// just before switching to Loading.
    /// </summary>
    public GameState NextState { get; set; }

    public bool isCurrentState(GameState state)
    {
        return getCurrentState() == state;
    }


    public void changeState(GameState gameState ,object obj = null)
    {
        if (mStateMachine != null)
        {
            // CurrentState is updated before the machine switches, so code running during the
            // transition already sees the new value.
            CurrentState = gameState;
            mStateMachine.changeState((int)gameState, obj);
        }
    }

    /// <summary>
    /// Returns 0 when no state machine exists. Otherwise it returns the value reported by the
    /// machine's preload for that state.
    /// </summary>
    public long AsyncPreloadNextStateRes(GameState nextState, Action callback)
    {
        long timeSpan = 0;
        if (mStateMachine != null)
        {
            timeSpan = mStateMachine.AsyncPreloadNextStateRes((int)nextState, callback);
        }
        return timeSpan;
    }
    
    /// <summary>
    /// Stores the scene name and NextState before entering Loading, so both are set by the time the
    /// Loading state starts.
    /// </summary>
    public void loadScene(string sceneName ,GameState nextState)
	{
		CurrentScene = sceneName;
		NextState = nextState;
		changeState(GameState.Loading);
	}
	
	/// <summary>
	/// Same as loadScene, but the extra object is passed to the Loading state, for example a server
	/// response.
	/// </summary>
	public void loadSceneWithLoadingParam(string sceneName ,GameState state ,object param = null)
	{
		CurrentScene = sceneName;
		NextState = state;
		changeState(GameState.Loading , param);
	}


	public void OnLevelWasLoaded(int level)
	{
        // Clears the atlas manager on every level load, so atlas data does not carry over between
        // scenes.
        SingletonTemplate<UIAtlasManager>.Singleton.Clear();
	}

    //清理单例类数据，在断线连接的时候用到
    public void ClearSingletonData()
    {
        // Each singleton is checked with IsNull before Destroy, so a singleton that was never
        // created is not touched.
        if (!SingletonTemplate<TimeBoxData>.IsNull())
        {
            SingletonTemplate<TimeBoxData>.Singleton.Destroy();
        }
        if (!SingletonTemplate<TaskSystem>.IsNull())
        {
            SingletonTemplate<TaskSystem>.Singleton.Destroy();
        }
        if (!SingletonTemplate<RuneSystem>.IsNull())
        {
            SingletonTemplate<RuneSystem>.Singleton.Destroy();
        }
        if (!SingletonTemplate<PopoLevelupData>.IsNull())
        {
            SingletonTemplate<PopoLevelupData>.Singleton.Destroy();
        }
    }
}

/// <summary>
/// Turns server push messages into scene transitions through GameManager, and forwards pause and
/// resume events.
/// </summary>
public class GlobalServerMessageListener : SingletonTemplate<GlobalServerMessageListener>
{
	public void Init()
	{
        // Removing the handler before adding it keeps repeated Init calls from registering the
        // same handler twice.
        SingletonTemplate<MapService>
			.Singleton.obs_resMapAllInfo.removeListener(resMapAllInfo);
        SingletonTemplate<MapService>
			.Singleton.obs_resMapAllInfo.addListener(resMapAllInfo);

		SingletonTemplate<MapService>
			.Singleton.obs_resMatchRoles.removeListener(resMatchRoles);
		SingletonTemplate<MapService>
            .Singleton.obs_resMatchRoles.addListener(resMatchRoles);
	}

	public void resMapAllInfo(Message.ResMapAllInfo res)
	{

		// While the current scene is already Battle, repeated map info is ignored and no reload
		// happens.
		if (SingletonBehaviour<GameManager>.Singleton.CurrentScene.Equals("Battle"))
        {
            return;
        }
        //是否血量为空图标显示处理
        BattingData.matchId = res.type;
        long roleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        Message.MapRole maprole = null;
        // Looks for the local player's entry by roleId. If none matches, maprole stays null and
        // the hero stats are zeroed below.
        foreach (Message.MapRole r in res.roles)
        {
            if (roleId == r.roleId)
            {
                maprole = r;
                break;
            }
        }

        if (maprole != null)
        {

            // The hero lookup returns a table. An "error" flag in that table means no level data,
            // and the stats then fall back to 0.
            Hashtable table = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroLevelInfo(maprole.heroId);
            if (!table.HashToBool("error"))
            {
                BattingData.curUseHeroLevel = table.HashToInt("level");
                BattingData.curUseHeroExp = table.HashToInt("exp");
            }
            else
            {
                BattingData.curUseHeroLevel = 0;
                BattingData.curUseHeroExp = 0;
            }
        }
        else
        {
            BattingData.curUseHeroLevel = 0;
            BattingData.curUseHeroExp = 0;
        }


        // Loads the Battle scene, enters InPreparation after loading, and hands the whole response
        // to the Loading state.
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("Battle", GameManager.GameState.InPreparation, res);
    }

    private void resMatchRoles(Message.ResMatchRoles res)
	{
		// A match response that arrives while already in the Macth state is dropped, which avoids
		// reloading the UI scene.
		if (SingletonBehaviour<GameManager>.Singleton.CurrentState == GameManager.GameState.Macth)
		{
			return;
		}
		
			
		SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.Macth, res);
	}

	public void OnApplicationPause(bool p)
	{
		if (!p)
		{
			// On resume the event is sent after a 0.5 second delay instead of immediately.
			CoroutineManager.Singleton.delayedCall(0.5f, () =>
			{
				SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101076, null);
			});
		}
		else {
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101075, null);
            // The background request is sent only while connected. The pause event above is sent
            // either way.
            if (!SingletonTemplate<NetworkManager>.Singleton.isConnected())
            {
                return;
            }
            SingletonTemplate<PlayerService>.Singleton.reqEnterBackPage();
        }
	}
}



/// <summary>
/// One pending avatar download: the role id and its image URL.
/// </summary>
public class UrlHeadData
{
    public UrlHeadData(long id,string url)
    {
        this.roleId = id;
        this.url = url;
    }

    public long roleId;
    public string url;
}


/// <summary>
/// Downloads avatar images and caches them as PNG files named by role id under HeadImage/. A JSON
/// map in HeadImage/text/UrlText.json records which URL each cached file came from.
/// </summary>
public class HeadImgManager : SingletonTemplate<HeadImgManager>
{

    private string urlText;
    private string urlPath;
    /// <summary>
    /// The base directory is built from GameConfig.DataPath when the singleton is constructed.
    /// </summary>
    private string filePate = GameConfig.DataPath + "HeadImage/";
    private int timeOut = 5000;
    /// <summary>
    /// Loaded lazily. While it is null, Initialize has not run yet or clear has run since.
    /// </summary>
    private Hashtable headMap = null;
    public XProperty<int> onChooseHeadId;

    private Queue<UrlHeadData> headQue;
    public HeadImgManager()
    {
        onChooseHeadId = new XProperty<int>(0);
    }
    /// <summary>
    /// Creates the directories and loads the map from disk only when headMap is null, so calling it
    /// from every public path is cheap after the first time.
    /// </summary>
    private void Initialize()
    {
        if (this.headMap != null)
        {
            return;
        }
        if (!Directory.Exists(filePate))
        {
            Directory.CreateDirectory(filePate);
        }
        urlPath = filePate + "text/";
        if (!Directory.Exists(urlPath))
        {
            Directory.CreateDirectory(urlPath);
        }
        urlText = urlPath + "UrlText.json";
        if (!File.Exists(urlText))
        {
            headMap = new Hashtable();
            return;
        }
        // The map is read from the saved JSON only when the file exists. Otherwise it starts
        // empty.
        headMap = toHash();
    }

    /// <summary>
    /// Empty URLs are ignored. Otherwise the cache check for this role runs before the download
    /// starts.
    /// </summary>
    private void RequesLoadHttpPhoto(long roleId, string url)
    {
        if (url.isNullOrEmpty()) return;
       
            isEqualLocalData(roleId, url);
            CoroutineManager.Singleton.startCoroutine(loadHead(roleId, url));
    }

    IEnumerator loadHead(long roleId, string url)
    {
        // The coroutine waits for the download, and the finished image is handled after the yield.
        WWW www = new WWW(url);
        yield return www;

        if (www.isDone && www.error.isNullOrEmpty())
        {
            // The 128x128 size is only a starting size: LoadImageIntoTexture resizes the texture
            // to the downloaded image, and sprites are later cut to the whole image.
            Texture2D texture = new Texture2D(128, 128);//创建空的纹理  
            www.LoadImageIntoTexture(texture);//附给空纹理
            // The image is re-encoded as PNG whatever format it was downloaded in, and saved under
            // the role id with no extension.
            byte[] pngData = texture.EncodeToPNG();
            loadToLoacl(roleId, pngData);
            writeDataToJson(roleId, www.url);
            www.Dispose();
            www = null;
            // Sends an event with the role id once the file and the map entry are written.
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101035, roleId);
        }
        else
        {
            Logger.err(string.Format("玩家[{0}]照片下载出错",roleId));
            Logger.err(www.error);
            www.Dispose();
            www = null;
        }

        // When the queue is empty, the URL map is flushed to disk with ToJson. Map changes are
        // saved only at this point.
        if (headQue.Count > 0)
        {
            RequesLoadHttpPhoto(headQue.Dequeue().roleId, headQue.Dequeue().url);
        }
        else ToJson();
    }

    public void loadToLoacl(long roleId, byte[] bytes)
    {
        Initialize();
        // Overwrites any earlier file for the same role id.
        File.WriteAllBytes(filePate + roleId, bytes);
    }

    /// <summary>
    /// Uses the same string keys as writeDataToJson, roleId.ToString().
    /// </summary>
    private void isEqualLocalData(long roleId, string newurl)
    {
        Initialize();
        if (File.Exists(filePate + roleId) && headMap.ContainsKey(roleId.ToString()))
        {
            string str = headMap[roleId.ToString()].ToString();
            if (str != newurl&&File.Exists(filePate + str))
            {
                File.Delete(filePate + str);
                headMap.Remove(roleId.ToString());
            }
        }
    }

    /// <summary>
    /// Writes only to the in-memory map. ToJson persists it later.
    /// </summary>
    private void writeDataToJson(long roleId, string url)
    {
        Initialize();
        // Entries are keyed by the role id as a string, the form the keys take when the map is
        // read back from JSON.
        if (headMap.ContainsKey(roleId.ToString()))
        headMap[roleId.ToString()] = url;
        else {
            headMap.Add(roleId.ToString(), url);
        }

    }
    //删除过时的文件
    private void deleteFile(string roleId)
    {
        if (File.Exists(filePate + roleId))
        {
            File.Delete(filePate + roleId);
        }
    }
    //将头像信息写到json，以便下次检查
    private void ToJson()
    {
        Initialize();
        // Encoding.Default is used for both the write and the read in toHash, so the two sides
        // agree.
        string jsonString = headMap.toJson();
        File.WriteAllText(urlText, jsonString, Encoding.Default);
    }

    private Hashtable toHash()
    {
        string jsonString = File.ReadAllText(urlText, Encoding.Default);
        // An empty file gives an empty map instead of a parse result.
        if(jsonString.isNullOrEmpty())return new Hashtable();
        return jsonString.ToHashtable();
    }
   
    /// <summary>
    /// The queue is created on first use.
    /// </summary>
    public void addDataToList(long roleId, string url)
    {
        UrlHeadData data = new UrlHeadData(roleId, url);
        if (this.headQue == null)
        {
            this.headQue = new Queue<UrlHeadData>();
        }

        this.headQue.Enqueue(data);
        UrlHeadData enqueueData = this.headQue.Dequeue();
        RequesLoadHttpPhoto(enqueueData.roleId, enqueueData.url);
    }
    
    /// <summary>
    /// Drops the in-memory map, so the next Initialize reloads it from the JSON file.
    /// </summary>
    public void clear()
    {
        headMap.Clear();
        headMap = null;
    }

    /// <summary>
    /// Returns null when no cached file exists for the role. A new texture and sprite are built on
    /// each call, with no caching.
    /// </summary>
    public Sprite getSpriteByRoleId(long roleId)
    {
        
        string texPath = filePate+""+roleId;
        if (!File.Exists(texPath))
        {
            return null;
        }
      
        byte[] bytes = File.ReadAllBytes(texPath);
        return bytesToSprite (bytes);
    }

    public Sprite Texture2dToSprite(Texture2D tex)
    {
        // The sprite covers the whole texture, with its pivot at the bottom-left corner
        // (Vector2.zero).
        Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
        return sprite;
    }

    public Sprite bytesToSprite(byte[] bytes)
    {
        // The 128x128 size is only a starting size, because LoadImage resizes the texture to the
        // decoded image.
        Texture2D xx = new Texture2D(128, 128);
        xx.LoadImage(bytes);
        return Texture2dToSprite(xx);
    }

    public Sprite getSelfUrlHead()
    {
        return getSpriteByRoleId(SingletonTemplate<PlayerInfo>.Singleton.roleId);
    }

    public byte[] getSelfUrlHeadBytes()
    {
        string texPath = filePate + "" + SingletonTemplate<PlayerInfo>.Singleton.roleId;
        if (!File.Exists(texPath))
        {
            return null;
        }
        byte[] bytes = File.ReadAllBytes(texPath);
        return bytes;
    }

    /// <summary>
    /// Returns true in each branch. A URL-type head either shows the cached file or queues a
    /// download and shows the configured icon meanwhile.
    /// </summary>
    public bool setFriendUrlHeadImgSprite(UnityEngine.UI.Image image, long roleId, int headId, string url, int headType)
    {
        // List-type heads use the configured portrait icon for headId and never touch the file
        // cache.
        if (headType == (int)UrlHeadEnum.list)
        {
            Data.Beans.t_head_portraitBean bean = BeanFactory.getHeadBean(headId);
            SingletonTemplate<Res>.Singleton.SetImageSprite(image, bean.t_icon);
            return true;
        }
        // For a URL-type head that is already cached, the file is shown directly.
        Sprite sprite = SingletonTemplate<HeadImgManager>.Singleton.getSpriteByRoleId(roleId);
        if (sprite != null)
        {
            image.sprite = sprite;
            return true;
        }
        // When no file is cached, a download is queued and the method calls itself with the list
        // type, which returns at once with the configured icon.
        SingletonTemplate<HeadImgManager>.Singleton.addDataToList(roleId, url);
        return setFriendUrlHeadImgSprite(image, roleId, headId, string.Empty, (int)UrlHeadEnum.list);
    }
}
public class HttpRequest : SingletonTemplate<HttpRequest>
{
    private const int TIMEOUT = 5;
    private string httpUrl;
    public string HttpUrl
    {
        get
        {
            // The base URL comes from global config entry 1003 on first access and is cached. An
            // empty value is looked up again on the next read.
            if (string.IsNullOrEmpty(httpUrl))
                httpUrl = BeanFactory.getGlobalBean(1003).t_string_param;
            return httpUrl;
        }
    }

    /// <summary>
    /// Sends a GET request with a 5 second timeout through WWWLoader. Timeouts and errors are
    /// logged before the optional callbacks run.
    /// </summary>
    public void Request(string url, Hashtable param, Action<WWW> callback, Action errorCallback = null, Action timeoutCallback = null)
    {
        string plist = string.Empty;
        // Parameters are appended unencoded, in Hashtable enumeration order. For example {a:1}
        // becomes "a=1&", so the query keeps a trailing "&". Passing null for param throws here.
        foreach (DictionaryEntry kvp in param)
        {
            plist += kvp.Key.ToString() + "=" + kvp.Value.ToString() + "&";
        }
        // With no parameters, the URL ends in a bare "?".
        string fullUrl = HttpUrl + url + "?" + plist;
        SingletonTemplate<WWWLoader>.Singleton.addRequest(fullUrl, TIMEOUT, callback, () =>
        {
            Logger.err("请求超时:" + url);
            if (timeoutCallback != null)
            {
                timeoutCallback();
            }
        }, () =>
        {
            Logger.err("请求错误:" + url);
            if (errorCallback != null)
            {
                errorCallback();
            }
        });
    }

    public void RequestWebForm(string url,WWWForm form,Action<WWW> callback,Action<string> errorCallback)
    {
        CoroutineManager.Singleton.startCoroutine(RequestWWWForm(url, form, callback, errorCallback));
    }
    /// <summary>
    /// When the request has an error, only errorCallback runs, with the error text, and callback is
    /// skipped.
    /// </summary>
    private IEnumerator RequestWWWForm(string url, WWWForm form,Action<WWW> callback, Action<string> errorCallback)
    {
        WWW www = new WWW(url, form);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            errorCallback(www.error);
            yield break;
        }
        callback(www);
    }

    public void RequestNoCallback(string url)
    {
        WWW www = new WWW(url);
    }
}

/// <summary>
/// Handles the Android back key, polled from GameManager.Update.
/// </summary>
public class IPhoneInputMrg : SingletonTemplate<IPhoneInputMrg>{
	public void update(){
		addListrenAndroidBackInput();
	}
	
	/// <summary>
	/// On Android the Escape key code reports the system back button. Confirming in the popup quits
	/// the app.
	/// </summary>
	private void addListrenAndroidBackInput(){
		if(Application.platform != RuntimePlatform.Android)return;
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow ("是否要退出游戏吗?", new UnityAction(() =>
			{
				Application.Quit();
			}), null, "确定", "取消", "提示");
		}
	}
}



/// <summary>
/// Turns the on-screen joystick vector into a world direction and switches the main player between
/// Move and Idle.
/// </summary>
public class InputManager : SingletonTemplate<InputManager>
{
	public enum ControlMode{
		
		JoyStickFreeMode = 0,
		JoyStickFixedMode = 1,
		Keyboard = 2,
		JinZhi= 3,
	}
	
	/// <summary>
	/// JinZhi is the paused value. While it is set, movement polling stops and the mode is not
	/// saved.
	/// </summary>
	private ControlMode mInputMode;
	public float WidthFixedPrecent=0.3f;
	public float HeighFixedPrecent=0.4f;
	private ActorPlayer mPlayer;
	private float mAngleRad;
	private Vector3 mDirection = Vector3.zero;
	private Vector2 mVirtualJoyStickerInput = Vector2.zero;
	private GameObject mHitEffect;

	
	/// <summary>
	/// Only the two joystick modes are saved as the "ControllType" setting, so entering JinZhi or
	/// Keyboard leaves the saved choice intact for resumeControll to restore.
	/// </summary>
	public ControlMode InputMode {
		get {
			return mInputMode;
		}
		set {
			mInputMode = value;
			if (InputMode == ControlMode.JoyStickFreeMode)
			{
				SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash ("ControllType", (int)InputMode +
					"");
			}
			else if (InputMode == ControlMode.JoyStickFixedMode)
			{
				SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash ("ControllType", (int)InputMode +
					"");
			}
		}
	}
	
	/// <summary>
	/// When no setting exists, JoyStickFreeMode is saved first and then read back. A non-numeric
	/// stored value makes int.Parse throw.
	/// </summary>
	public ControlMode InputModeInFile {
		get {
			if (SingletonTemplate<PlayerLocalSetting>.Singleton.getData ("ControllType").isNullOrEmpty ())
			{
				SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash ("ControllType", (int)ControlMode.JoyStickFreeMode +
					"");
			}
			int value = int.Parse (SingletonTemplate<PlayerLocalSetting>.Singleton.getData ("ControllType"));
			return (ControlMode)value;
		}
	}
	
	public Vector3 MoveDirection {
		get {
			return mDirection;
		}
	}
	
	/// <summary>
	/// Caches the main player, restores the saved mode and opens the dynamic joystick window if
	/// needed, before enabling control.
	/// </summary>
	public void initialize()
	{
		mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
		InputMode = InputModeInFile;

		if(!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowJoystickDynamic"))
            SingletonTemplate<WindowManager>.Singleton.openRoot("WindowJoystickDynamic",null, UILayout.Center, UILayer.Popup);
		resumeControll();
	}

	public void update()
	{
			physicalJoySticker();
	}

	/// <summary>
	/// Returns early when already paused. Otherwise it switches to JinZhi and hides and deactivates
	/// the joystick.
	/// </summary>
	public void pauseControll()
	{
			if (InputMode == ControlMode.JinZhi) 
			{
				return;
			}
			InputMode = ControlMode.JinZhi;
            joyStickToggle(false);
	}
    
	/// <summary>
	/// Always ends with the joystick in Dynamic mode, whatever mode was saved.
	/// </summary>
	public void resumeControll()
	{
		InputMode = InputModeInFile;
        joyStickToggle (true);
        joyStickMode(ETCJoystick.JoystickType.Dynamic);        
	}

    public ETCJoystick joyStick;

	/// <summary>
	/// Disabling also hides the joystick. activated is written only when it actually changes.
	/// </summary>
	public void joyStickToggle (bool flag)
	{
        if (joyStick!=null) {
            joyStick.joystickArea = ETCJoystick.JoystickArea.BottomLeft;
            if (!flag)
            {
                joyStick.visible = false;
            }
            if (joyStick.activated != flag)
            {
                joyStick.activated = flag;
            }
        }
        else
        {
            Logger.err("joyStickToggle ETCJoystick is null");
        }
	}

	/// <summary>
	/// Static mode shows the stick anchored bottom-left at offset (100,100). Any other type centers
	/// the anchor.
	/// </summary>
	public void joyStickMode(ETCJoystick.JoystickType type){
        if (joyStick!=null)
        {
            joyStick.joystickType = type;
            if (type == ETCJoystick.JoystickType.Static)
            {
                joyStick.visible = true;
                joyStick.anchor = ETCBase.RectAnchor.BottomLeft;
                joyStick.anchorOffet =new Vector2(100,100);
            }
            else
            {
                joyStick.anchor = ETCBase.RectAnchor.Center;
            }
        }
        else Logger.err("joyStickToggle ETCJoystick is null");
        
	}


	/// <summary>
	/// Each frame, movement is skipped while paused, while there is no main player, or while the
	/// player is Dead, Floating or Hurt.
	/// </summary>
	private void physicalJoySticker()
	{
		if (InputMode == ControlMode.JinZhi)
			return;
		if (mPlayer == null)
			mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
		if (mPlayer == null)
			return;

		if (mPlayer.getCurrentState() == ActorState.Dead || mPlayer.getCurrentState() == ActorState.Floating || mPlayer.getCurrentState() == ActorState.Hurt)
		{
			return;
		}
		
		// The input is not normalized. Only its direction matters, because the result is built
		// from sin and cos.
		Vector2 Dirnormalize = mVirtualJoyStickerInput;
		
		// Zero input clears the direction and the angle, but does not change the player's state.
		if (Dirnormalize == Vector2.zero)
		{
			mAngleRad = 0;
			mDirection = Vector3.zero;
		}
		else
		{
			// The angle is measured clockwise from up, over 0 to 360. For example (1,0) gives 90°
			// and direction (1,0,0), while (-1,0) gives 270° and direction (-1,0,0).
			if (Dirnormalize.x >= 0)
			{
				mAngleRad = Vector2.Angle(Vector2.up, Dirnormalize);
			}
			else
			{
				mAngleRad = 360 - Vector2.Angle(Vector2.up, Dirnormalize);
			}
			mAngleRad = mAngleRad * Mathf.Deg2Rad;
			
			mDirection = new Vector3(Mathf.Sin(mAngleRad), 0, Mathf.Cos(mAngleRad));
			mDirection.y = 0;
			mDirection.Normalize();		
			if (mDirection != Vector3.zero)
			{
				Move();
			}else{
                Idel();
			}
			
		}

	}
	
	//通过UI界面的joysticker给虚拟摇杆赋值
	public void setVirtualJoyStickerInput(Vector2 vec2)
	{
		mVirtualJoyStickerInput = vec2;
	}

	/// <summary>
	/// Unlike physicalJoySticker, this turns the input relative to the main camera and hands the
	/// direction to the Move state. It yields to keyboard axes whenever they are non-zero.
	/// </summary>
	private void virtualJoySticker()
	{
		if (InputMode == ControlMode.JinZhi)
			return;

		if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
		{
			return;
		}
		
		Vector2 Dirnormalize = mVirtualJoyStickerInput.normalized;
		
		if (Dirnormalize == Vector2.zero)
		{
			mAngleRad = 0;
		}
		else{

			mAngleRad =  Dirnormalize.x >= 0?  Vector2.Angle(Vector2.up, Dirnormalize) : 360 - Vector2.Angle(Vector2.up, Dirnormalize);
			mAngleRad = mAngleRad * Mathf.Deg2Rad;
            
            // Without a main camera, the previous mDirection is kept.
            if(Camera.main != null)
			   mDirection = Camera.main.transform.TransformDirection(new Vector3(Mathf.Sin(mAngleRad), 0,Mathf.Cos(mAngleRad)));
            
			mDirection.y = 0;
			mDirection.Normalize();
			
			if (mDirection != Vector3.zero && mPlayer.getCurrentState() != ActorState.Move)
			{
				mPlayer.changeState(ActorState.Move, mDirection);
			}
		}
	}

	/// <summary>
	/// The state changes only on a transition, so Move is not re-entered every frame.
	/// </summary>
	void Move()
	{
		if (mPlayer.getCurrentState() != ActorState.Move)
		{
			mPlayer.changeState(ActorState.Move);
		}
	}

	void Idel()
	{       
		if (mPlayer.getCurrentState() != ActorState.Idle)
		{
			mPlayer.changeState(ActorState.Idle);
		}
	}
}

/// <summary>
/// Static, run-once setup for obscured value keys and cheat detectors. Every detection leads to
/// closing the connection and quitting.
/// </summary>
public class ObscuredUser{
    
 
    private  static bool inited = false;

	public static void init()
	{
		if (inited)
		{
			return;
		}
		inited = true;
        // Each launch picks random crypto keys for obscured ints and longs from fixed ranges.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredInt.SetNewCryptoKey(new System.Random().Next(13, 2015625));
        CodeStage.AntiCheat.ObscuredTypes.ObscuredLong.SetNewCryptoKey(new System.Random().Next(98, 20150625));
        CodeStage.AntiCheat.Detectors.SpeedHackDetector.StartDetection(onCheatSpeed, 3);
        CodeStage.AntiCheat.Detectors.ObscuredCheatingDetector.StartDetection(onCheatObscured);
	}
    
	/// <summary>
	/// Logs and quits right away through logout, and schedules quit again three seconds later.
	/// </summary>
	private static void onCheatObscured(){
		Logger.err(">>>>>> 内存修改 <<<<<<<");
		CoroutineManager.Singleton.delayedCall(3,quit);
		logout(1);
	}
    
	private static void onCheatSpeed(){
		Logger.err(">>>>>> 加速 <<<<<<<");
		CoroutineManager.Singleton.delayedCall(3,quit);
		logout(2);
	}

	private static void onCheatInjection(){
		Logger.err(">>>>>> 注入 <<<<<<<");
		CoroutineManager.Singleton.delayedCall(3,quit);
		logout(3);
	}

    /// <summary>
    /// Resets the flag so init can run again, then quits. The id argument is not read.
    /// </summary>
    private static void logout(int id)
    {
        inited = false;
        quit();
    }
    
	/// <summary>
	/// Closes the server connection before asking the application to quit.
	/// </summary>
	private static void quit(){
		Logger.err("发现作弊，强制退出游戏");
		SingletonTemplate<ConnectManager>.Singleton.Close();
		quitGame();
	}
	
	public static void quitGame(){
		Application.Quit();
	}

}
/// <summary>
/// Pairs a role id with an already built avatar sprite.
/// </summary>
public class OtherPlayerUrlHeadData
{
    public OtherPlayerUrlHeadData(long roleId, Sprite sprite)
    {
        this.roleId = roleId;
        this.sprite = sprite;
    }

    public long roleId;
    public Sprite sprite;
}
