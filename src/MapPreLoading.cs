/*
 * Prepares one map at a time. Load looks up the map's bean, then a coroutine gets the map config
 * and its decorate config, using local copies unless the update manifest lists a different MD5,
 * and downloading and saving any that are missing or stale. AnalysisMapAsset collects the distinct
 * resource ids named by the map's obstacles, decorate blocks and edges. A second coroutine then
 * loads each one as an AssetBundle in the same way, reports progress per resource and calls the
 * finished callback at the end. Loaded bundles are kept by resource id for GetBundle until
 * ClearAll unloads them, stops both coroutines and drops the callbacks; a failed config step calls
 * LoadError, while a failed resource is only logged and skipped.
 */
using System;
using System.IO;
using System.Collections;
using Data.Beans;
using System.Collections.Generic;
using Message;
using UnityEngine;
[DisallowMultipleComponent]
public class MapPreLoading : SingletonTemplate<MapPreLoading>
{
    /// <summary>
    /// 地图的资源文件路径
    /// </summary>
    private string mapAssetUrl;
    /// <summary>
    /// 地图的配置文件路径
    /// </summary>
    private string mapConfigUrl;
    /// <summary>
    /// 地图的资源文件路径
    /// </summary>
    private string mapAssetOutPath;
    /// <summary>
    /// 地图的配置文件路径
    /// </summary>
    private string mapConfigOutPath;
    /// <summary>
    /// 地图的名字
    /// </summary>
    public string mapName { get; private set; }
    /// <summary>
    /// 地图的配置文件
    /// </summary>
    private Hashtable mapConfig;
    public Hashtable MapConfig
    {
        get { return mapConfig; }
    }
    private Hashtable mapDecorateConfig;
    public Hashtable MapDecorateConfig
    {
        get { return mapDecorateConfig; }
    }
    /// <summary>
    /// Bundles of the current map keyed by resource t_id; null until the first LoadMapAssets run,
    /// and a resource that failed to load has no entry.
    /// </summary>
    private Dictionary<int, AssetBundle> mapAssetBundles;
    /// <summary>
    /// -1 means no map is current; Load compares against it to avoid reloading, and LoadError and
    /// ClearAll reset it.
    /// </summary>
    private int currentMapId = -1;

    /// <summary>
    /// Ids of the coroutines started for the current load, kept so StopAllLoadCoroutine can stop
    /// them; Load makes a new list and AnalysisMapAsset appends the asset coroutine.
    /// </summary>
    private List<long> startUpCoroutineId;
    private Action loadFinished;
    private Action<float> loadProgress;
    private Action loadError;
    /// <summary>
    /// Set only after LoadMapAssets has run the finished callback; lets a repeat Load of the same
    /// map call back at once.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Manifest read at construction, keyed by file name, each entry a table with an md5 string; a
    /// file with no entry is used locally without a hash check.
    /// </summary>
    private Hashtable mapAssetUpdateConfig;
    public MapPreLoading()
    {
        mapAssetUrl = AppConst.MapAssetUrl;
        mapConfigUrl = AppConst.MapConfigUrl;

        mapAssetOutPath = AppConst.MapAssetLocalPath;
        mapConfigOutPath = AppConst.MapConfigLocalPath;

        // Only the config directory is created here; config and decorate downloads are written
        // into it.
        if (!Directory.Exists(mapConfigOutPath))
        {
            Directory.CreateDirectory(mapConfigOutPath);
        }

        // A missing manifest gives an empty table, so no local file is treated as stale.
        string updateConfigPath = AppConst.MapUpdateConfigLocalPath;
        if (File.Exists(updateConfigPath))
        {
            string str = File.ReadAllText(updateConfigPath);
            mapAssetUpdateConfig = MiniJsonExtensions.ToHashtable(str);
        }
        else
        {
            mapAssetUpdateConfig = new Hashtable();
        }
    }
    public void Load(int mapId, Action loadFinished = null, Action<float> loadProgress = null, Action loadError = null)
    {
        if (currentMapId == mapId)
        {
            if (isLoaded)
            {
                if (loadFinished != null)
                {
                    loadFinished();
                }
                return;
            }
            // Still loading this map: the running coroutines read these fields when they report,
            // so the newest caller's callbacks replace the old ones.
            this.loadFinished = loadFinished;
            this.loadError = loadError;
            this.loadProgress = loadProgress;
            return;
        }
        // Clearing comes before the assignments below because ClearAll nulls the callbacks and
        // stops the old coroutines.
        if (currentMapId != -1 || mapConfig != null || mapDecorateConfig != null)
        {
            ClearAll();
        }
        t_mapBean mapBean = BeanFactory.getMapBean(mapId);

        if (mapBean == null)
        {
            // ClearAll has just nulled loadError, so it is set again here for LoadError to call.
            this.loadError = loadError;
            LoadError();
            return;
        }
        mapName = mapBean.name;
        isLoaded = false;
        this.loadFinished = loadFinished;
        this.loadError = loadError;
        this.loadProgress = loadProgress;

        currentMapId = mapId;
        // A fresh list, since ClearAll set the old one to null.
        startUpCoroutineId = new List<long>();
        startUpCoroutineId.Add(CoroutineManager.Singleton.startCoroutine(LoadMapConfig(mapBean.mapBytes)));
    }

    private IEnumerator LoadMapConfig(string mapConfgName)
    {
        // For each of the two files, a local copy is used when it exists and its MD5 matches the
        // manifest entry or has none; otherwise the table stays null and the file is downloaded
        // from mapConfigUrl, parsed and written to the local path.
        string configPath = mapConfigOutPath + mapConfgName;
        if (File.Exists(configPath))
        {
            bool isUpdate = false;
            if (mapAssetUpdateConfig.ContainsKey(mapConfgName))
            {
                Hashtable updateConfig = mapAssetUpdateConfig.HashToHash(mapConfgName);
                string md5 = Tools.md5file(configPath);
                string updateMd5 = updateConfig.HashToString("md5");
                isUpdate = !md5.Equals(updateMd5);
            }
            if (!isUpdate)
            {
                if (File.Exists(configPath))
                {
                    mapConfig = MiniJsonExtensions.ToHashtable(File.ReadAllText(configPath));
                }
            }

            if (mapConfig != null)
            {
                // The decorate file name comes from the config's mapDecorate key, so it can only
                // be checked locally once the main config is known.
                string mapDecorateName = mapConfig.HashToString("mapDecorate");
                string mapDecoratePath = mapConfigOutPath + mapDecorateName;
                isUpdate = false;
                if (mapAssetUpdateConfig.ContainsKey(mapDecorateName))
                {
                    Hashtable updateConfig = mapAssetUpdateConfig.HashToHash(mapDecorateName);
                    string md5 = Tools.md5file(mapDecoratePath);
                    string updateMd5 = updateConfig.HashToString("md5");
                    isUpdate = !md5.Equals(updateMd5);
                }
                if (!isUpdate)
                {
                    if (File.Exists(mapDecoratePath))
                    {
                        mapDecorateConfig = MiniJsonExtensions.ToHashtable(File.ReadAllText(mapDecoratePath));
                    }
                }
            }
        }

        // Reached when there was no local file, its hash differed, or its JSON did not parse; the
        // download replaces the local file.
        if (mapConfig == null)
        {
            string configUrl = mapConfigUrl + mapConfgName;
            WWW www = new WWW(configUrl);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Logger.err("地图配置下载错误:" + www.error + "  url:" + configUrl);
                LoadError();
                yield break;
            }
            mapConfig = MiniJsonExtensions.ToHashtable(www.text);
            if (mapConfig == null)
            {
                Logger.err("地图配置解析错误:" + mapConfgName);
                LoadError();
                yield break;
            }
            //地图配置文件保存下载
            File.WriteAllBytes(configPath, www.bytes);
        }
        // Downloaded even when the main config came from disk, using the decorate name from the
        // now-loaded config.
        if (mapDecorateConfig == null)
        {
            string decorateConfigUrl = mapConfigUrl + mapConfig.HashToString("mapDecorate");
            WWW www = new WWW(decorateConfigUrl);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Logger.err("地图装饰配置下载错误:" + www.error + "  url:" + decorateConfigUrl);
                LoadError();
                yield break;
            }
            mapDecorateConfig = MiniJsonExtensions.ToHashtable(www.text);
            if (mapDecorateConfig == null)
            {
                Logger.err("地图装饰配置解析错误:" + mapConfgName);
                LoadError();
                yield break;
            }
            //地图装饰配置文件保存下载
            File.WriteAllBytes(mapConfigOutPath + mapConfig.HashToString("mapDecorate"), www.bytes);
        }
        // Runs synchronously inside this coroutine once both tables are set.
        AnalysisMapAsset();
    }
    //解析地图资源文件
    private void AnalysisMapAsset()
    {
        // allMapObsRes records every resource id already seen, including ids with no resources
        // bean, so each id is looked up once; analysisMapObsRes holds the distinct beans to load
        // in first-seen order: obstacles from data, then decorate blocks, then edges.
        List<t_resourcesBean> analysisMapObsRes = new List<t_resourcesBean>();
        List<int> allMapObsRes = new List<int>();
        Hashtable[] mapConfigs = mapConfig.HashToHashArr("data");
        foreach (Hashtable headConfig in mapConfigs)
        {
            int id = headConfig.HashToInt("id");
            // Entries whose id has no map obstacle bean add nothing.
            t_mapObsBean obsBean = BeanFactory.getMapObsBean(id);
            if (obsBean != null)
            {
                int resId = obsBean.resId;
                if (!allMapObsRes.Contains(resId))
                {
                    allMapObsRes.Add(resId);
                    t_resourcesBean resBean = BeanFactory.getResourcesBean(resId);
                    if (resBean == null)
                        continue;
                    if (!analysisMapObsRes.Contains(resBean))
                    {
                        analysisMapObsRes.Add(resBean);
                    }
                }
            }
        }

        // Block entries are plain resource ids, while edge entries are tables carrying resId.
        int[] mapDecorateBlocks = mapDecorateConfig.HashArrayListToIntArr("block");
        Hashtable[] mapDecorateEdges = mapDecorateConfig.HashToHashArr("edge");

        for (int i = 0; i < mapDecorateBlocks.Length; i++)
        {
            int resId = mapDecorateBlocks[i];
            if (!allMapObsRes.Contains(resId))
            {
                allMapObsRes.Add(resId);
                t_resourcesBean resBean = BeanFactory.getResourcesBean(resId);
                if (resBean == null)
                    continue;
                if (!analysisMapObsRes.Contains(resBean))
                {
                    analysisMapObsRes.Add(resBean);
                }
            }
        }

        foreach (Hashtable item in mapDecorateEdges)
        {
            int resId = item.HashToInt("resId");
            if (!allMapObsRes.Contains(resId))
            {
                allMapObsRes.Add(resId);
                t_resourcesBean resBean = BeanFactory.getResourcesBean(resId);
                if (resBean == null)
                    continue;
                if (!analysisMapObsRes.Contains(resBean))
                {
                    analysisMapObsRes.Add(resBean);
                }
            }
        }
        // Started as its own coroutine and recorded so ClearAll can stop it.
        startUpCoroutineId.Add(CoroutineManager.Singleton.startCoroutine(LoadMapAssets(analysisMapObsRes)));
    }
    /// <summary>
    /// 加载地图资源
    /// </summary>
    private IEnumerator LoadMapAssets(List<t_resourcesBean> mapObsRes)
    {
        // Every resource counts once toward progress, whether loaded, already present or failed,
        // so with 4 resources the callback receives 0.25, 0.5, 0.75 and 1. With none, progress is
        // never reported and loadFinished still runs.
        int totalCount = mapObsRes.Count;
        int count = 0;
        // Replaces the dictionary; bundles from a previous map were already unloaded by ClearAll.
        mapAssetBundles = new Dictionary<int, AssetBundle>();
        foreach (t_resourcesBean resbean in mapObsRes)
        {
            if (mapAssetBundles.ContainsKey(resbean.t_id))
            {
                count = LoadProgress(count, totalCount);
                continue;
            }
            string filePath = mapAssetOutPath + resbean.t_name;
            // Null when there is no local file or its MD5 differs from the manifest, which leads
            // to a download from mapAssetUrl.
            AssetBundle ab = LoadFileBundle(filePath, resbean.t_name);
            if (ab == null)
            {
                string url = mapAssetUrl + resbean.t_name;
                WWW www = new WWW(url);
                yield return www;

                // A failed download is logged and skipped, leaving no entry for GetBundle; the
                // load still completes.
                if (!string.IsNullOrEmpty(www.error))
                {
                    Logger.err("资源下载错误:" + www.error + "  url:" + url);
                    count = LoadProgress(count, totalCount);
                    continue;
                }

                ab = www.assetBundle;
                if (ab == null)
                {
                    Logger.err("资源下载错误:" + www.error + "  url:" + url);
                    count = LoadProgress(count, totalCount);
                    continue;
                }

                //地图资源保存本地
                File.WriteAllBytes(filePath, www.bytes);
            }
            mapAssetBundles.Add(resbean.t_id, ab);
            count = LoadProgress(count, totalCount);
        }
        // Waits for the end of the frame before reporting completion; isLoaded is set only after
        // loadFinished returns.
        yield return new WaitForEndOfFrame();
        if (loadFinished != null)
        {
            loadFinished();
        }
        isLoaded = true;
        //加载完成
    }

    /// <summary>
    /// Returns count + 1 and reports it as a fraction of totalSize; callers assign the result back.
    /// For example, count 2 with totalSize 5 reports 0.6 and returns 3.
    /// </summary>
    private int LoadProgress(int count, int totalSize)
    {
        count++;
        if (loadProgress != null)
        {
            loadProgress((float)count / totalSize);
        }
        return count;
    }

    /// <summary>
    /// 地图下载需要验证
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private AssetBundle LoadFileBundle(string path, string fileName)
    {
        // The manifest is keyed by file name, not full path; a hash mismatch returns null so the
        // caller downloads a fresh copy, and a file with no manifest entry is loaded as is.
        if (!File.Exists(path))
        {
            return null;
        }
        byte[] bytes = File.ReadAllBytes(path);
        if (mapAssetUpdateConfig.ContainsKey(fileName))
        {
            Hashtable updateConfig = mapAssetUpdateConfig.HashToHash(fileName);
            string md5 = Tools.md5file(bytes);
            string updateMd5 = updateConfig.HashToString("md5");
            if (!md5.Equals(updateMd5))
            {
                return null;
            }
        }
        // Hashes the same bytes it loads, so the file is read only once.
        AssetBundle bundle = AssetBundle.LoadFromMemory(bytes);
        return bundle;
    }
    /// <summary>
    /// 获取地图装饰资源的prefab
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public AssetBundle GetBundle(int id)
    {
        // Null before any load, after ClearAll empties the dictionary, or for a resource that
        // failed to load.
        if (mapAssetBundles == null)
        {
            return null;
        }
        if (!mapAssetBundles.ContainsKey(id))
        {
            return null;
        }
        return mapAssetBundles[id];
    }
    public void ClearAll()
    {
        // Resets the state Load checks, so the next Load of any id, even the same one, starts
        // over.
        isLoaded = false;
        currentMapId = -1;
        mapConfig = null;
        mapDecorateConfig = null;
        if (mapAssetBundles != null)
        {
            foreach (var item in mapAssetBundles)
            {
                // Unload(true) also destroys objects loaded from each bundle, so they cannot be
                // used after a clear.
                item.Value.Unload(true);
            }
            mapAssetBundles.Clear();
        }

        // Stopping the coroutines keeps an unfinished load from filling the cleared fields again.
        StopAllLoadCoroutine();
        startUpCoroutineId = null;
        loadFinished = null;
        loadError = null;
        loadProgress = null;
        // Frees assets nothing references any more, then forces a managed collection.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    private void StopAllLoadCoroutine()
    {
        if (startUpCoroutineId != null)
        {
            foreach (long coroutineId in startUpCoroutineId)
            {
                CoroutineManager.Singleton.stopCoroutine(coroutineId);
            }
            startUpCoroutineId.Clear();
        }
    }

    private void LoadError()
    {
        // Resetting the id lets a later Load of the same map start a new attempt instead of only
        // swapping callbacks.
        currentMapId = -1;
        if (loadError != null)
        {
            loadError();
        }
    }
}
