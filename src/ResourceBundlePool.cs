/*
 * Loads asset bundles from files under GameConfig.DataPath and reference-counts them, loading each
 * bundle's dependencies from the manifest before the bundle itself. Init must run first to load
 * the manifest; without it, bundles load with no dependencies. bundleMap holds the counted
 * bundles, while allAssetBundle holds every loaded bundle by file name, including the uncounted
 * ones from LoadSingleAssetBundle. A released AssetBundleInfo gives back one count for its main
 * bundle and one for each recorded dependency, and a bundle whose count reaches zero is unloaded
 * together with its assets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Result of one bundle request: the main bundle and the dependency names whose counts that request
/// raised, which ReleaseBundle gives back.
/// </summary>
public class AssetBundleInfo
{
    public string mainBundleName;
    public AssetBundle mainAssetBundle;
    public List<string> m_Dependencies;

    public void ReleaseBundle()
    {
        ResourceBundlePool.RemoveBundleRef(this);
    }
}


public class ResourceBundlePool
{
    private static AssetBundleManifest manifest;
    /// <summary>
    /// Shared scratch info: LoadDependencies appends to whichever request is in progress, so
    /// requests must not overlap.
    /// </summary>
    private static AssetBundleInfo tempAssetBundleInfo;
    private static Dictionary<string, AssetBundleRes> bundleMap = new Dictionary<string, ResourceBundlePool.AssetBundleRes>();

    private static Dictionary<string,AssetBundle> allAssetBundle = new Dictionary<string, AssetBundle>();

    public static void Init()
    {
        LoadDependenciesFile();
    }

    private static void LoadDependenciesFile()
    {
        // The manifest bundle is read from a file named "StreamingAssets" directly under the data
        // path.
        string path = GameConfig.DataPath + "StreamingAssets";
        if (!File.Exists(path))
        {
            Logger.err("资源依赖文件加载错误");
            return;
        }
        byte[] bytes = File.ReadAllBytes(path);

        AssetBundle denpencyAB = AssetBundle.LoadFromMemory(bytes);
        
        // The manifest bundle itself is kept in no map and is never unloaded here.
        manifest = denpencyAB.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        LoadShaderPackage();//索性加载上
    }

    /// <summary>
    /// 加载内置Shader ab包
    /// </summary>
    private static void LoadShaderPackage()
    {
        // The shader package goes through the uncounted single-bundle path, so no release ever
        // unloads it.
        string pkgName = "shaderpackage.unity3d";
        if (allAssetBundle.ContainsKey(pkgName))
        {
            return;
        }
        LoadSingleAssetBundle(pkgName);
    }
    #region 资源包请求
    /// <summary>
    /// 请求获取资源包
    /// </summary>
    /// <param name="bundleName"></param>
    /// <returns></returns>
    public static AssetBundleInfo RequestResourceBundleImmediate(string bundleName)
    {
        // A new info is set before loading because LoadDependencies writes dependency names into
        // this shared field during the load.
        tempAssetBundleInfo = new AssetBundleInfo();
        bundleName += ".unity3d";
        tempAssetBundleInfo.mainBundleName = bundleName;
        // A missing file gives an info whose main bundle is null, which callers check.
        tempAssetBundleInfo.mainAssetBundle = LoadAssetBundle(bundleName);
        return tempAssetBundleInfo;
    }

    /// <summary>
    /// 通过资源包名获取资源包
    /// </summary>
    /// <param name="bundleName"></param>
    /// <returns></returns>
    private static AssetBundle LoadAssetBundle(string bundleName)
    {
        ResourceBundlePool.AssetBundleRes bundleRef = null;
        // A counted bundle already loaded only gets its count raised; its dependencies are neither
        // loaded again nor recorded on this info.
        if (bundleMap.TryGetValue(bundleName, out bundleRef))
        {
            return bundleRef.GetBundle();
        }

        AssetBundle item = null;
        // A bundle loaded only through the single-bundle path is returned without being counted or
        // added to bundleMap.
        if (allAssetBundle.TryGetValue(bundleName, out item)) {
            return item;
        }

        string path = GameConfig.DataPath + bundleName;

        if (!File.Exists(path))
        {
            Logger.err("资源包不存在:" + bundleName);
            return null;
        }

        // Dependencies are loaded before the bundle's own bytes so that their assets are available
        // when its assets load.
        LoadDependencies(bundleName);

        byte[] bytes = File.ReadAllBytes(path);
        item = AssetBundle.LoadFromMemory(bytes);

        bundleRef = new ResourceBundlePool.AssetBundleRes(item);
        bundleMap.Add(bundleName, bundleRef);
        allAssetBundle.Add(bundleName, item);
        return item;
    }

    /// <summary>
    /// 加载依赖包
    /// </summary>
    /// <param name="bundleName"></param>
    private static void LoadDependencies(string bundleName)
    {
        if (manifest == null)
        {
            return;
        }

        // GetAllDependencies returns the full transitive list, not just direct dependencies.
        string[] dependencies = manifest.GetAllDependencies(bundleName);
        //1.检查依赖
        if (dependencies.Length == 0)
        {
            return;
        }

        if (tempAssetBundleInfo.m_Dependencies == null)
        {
            tempAssetBundleInfo.m_Dependencies = new List<string>();
        }

        for (int i = 0; i < dependencies.Length; i++)
        {
            string pName = dependencies[i];
            // Each name added below matches one LoadAssetBundle call, and the recursion also
            // records deeper dependencies. Example: if A lists B then C and B needs C, the list
            // becomes C, B, C and the counts become B 1 and C 2, so one release of A brings both
            // to zero.
            AssetBundle item = LoadAssetBundle(pName);

            tempAssetBundleInfo.m_Dependencies.Add(pName);
        }
    }
    #endregion

    #region 资源包卸载
    /// <summary>
    /// 减少资源引用
    /// </summary>
    /// <param name="bundelInfo"></param>
    public static void RemoveBundleRef(AssetBundleInfo bundelInfo)
    {
        // The main bundle is released first, then each recorded dependency once per time it was
        // recorded.
        RemoveBundleRef(bundelInfo.mainBundleName); //删除主资源包
        //删除依赖资源包
        if (bundelInfo.m_Dependencies == null)
        {
            return;
        }

        foreach (string item in bundelInfo.m_Dependencies)
        {
            RemoveBundleRef(item);
        }
        bundelInfo = null;
    }

    /// <summary>
    /// 减少资源包引用
    /// </summary>
    /// <param name="abName"></param>
    private static void RemoveBundleRef(string abName)
    {
        ResourceBundlePool.AssetBundleRes bundleRef = null;
        // Names loaded only through the single-bundle path are not in bundleMap, so they are
        // ignored here.
        if (bundleMap.TryGetValue(abName, out bundleRef))
        {
            int num = bundleRef.ReduceRefCount();
            // At zero the entry is removed from both maps and the bundle is unloaded with all
            // assets loaded from it.
            if (num <= 0)
            {
                bundleMap.Remove(abName);
                UnloadBundle(abName, bundleRef.bundle);
            }
        }
    }

    #endregion

    #region 单个资源包
    /// <summary>
    /// 加载单个zi资源
    /// </summary>
    /// <param name="bundleName"></param>
    /// <returns></returns>
    public static AssetBundle LoadSingleAssetBundle(string bundleName)
    {
        // The single-bundle path adds the suffix itself, keeps no count and loads no dependencies.
        bundleName += ".unity3d";
        if (allAssetBundle.ContainsKey(bundleName))
        {
            return allAssetBundle[bundleName];
        }

        AssetBundle item = null;
        string path = GameConfig.DataPath + bundleName;
        if (!File.Exists(path))
        {
            // A missing file returns null without logging, unlike the counted path.
            return null;
        }
        byte[] bytes = File.ReadAllBytes(path);
        item = AssetBundle.LoadFromMemory(bytes);
        allAssetBundle.Add(bundleName, item);
        return item;
    }

    /// <summary>
    /// 通过资源包名 获取资源包包体
    /// </summary>
    /// <param name="abName"></param>
    /// <returns></returns>
    public static AssetBundle GetBundle(string abName)
    {
        // This lookup lowercases the name while the other entry points use it as given, so
        // "Common" finds "common.unity3d" only here.
        abName = abName.ToLower();
        abName += ".unity3d";
        AssetBundle item = null;
        if (allAssetBundle.TryGetValue(abName, out item))
        {
            return item;
        }
        return null;
    }

    public static bool IsHasBundle(string abName) {

        abName += ".unity3d";

        // True only for counted bundles; a bundle loaded just through the single-bundle path
        // reports false.
        return bundleMap.ContainsKey(abName);
    }
    /// <summary>
    /// 卸载资源
    /// </summary>
    /// <param name="abName"></param>
    /// <param name="ab"></param>
    public static void UnloadBundle(string abName, AssetBundle ab)
    {
        // Unload(true) also destroys every asset already loaded from the bundle, so instances
        // still referencing them lose those assets.
        ab.Unload(true);
        bool fItem = allAssetBundle.Remove(abName);
    }
    #endregion
    #region NEST CLASS
    /// <summary>
    /// 资源包中AssetBundle 资源包包体
    /// </summary>
    private class AssetBundleRes
    {
        private int refCount;

        public AssetBundleRes(AssetBundle bundle)
        {
            // The first loader holds the initial reference, so a new bundle starts at 1.
            this.refCount = 1;
            this.bundle = bundle;
        }
        public AssetBundle bundle
        {
            get;
            private set;
        }
        public AssetBundle GetBundle()
        {
            refCount++;
            return bundle;
        }

        public int GetRefCount()
        {
            return refCount;
        }

        public int ReduceRefCount()
        {
            // Returns the count after decrementing, which the caller compares against zero.
            return refCount -= 1;
        }
    }
    #endregion
}
