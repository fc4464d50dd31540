/*
 * Loads character models, materials and animation clips from asset bundles on first request,
 * caches them by name and returns fresh copies. Models and materials go through the
 * reference-counted RequestResourceBundleImmediate path, so releasing them drops the bundle and
 * its dependencies by one reference each. Clips use LoadSingleAssetBundle, which keeps no count,
 * and are unloaded directly on clear. Each clear-all method releases its bundles, empties its
 * cache, then runs a garbage collection and Resources.UnloadUnusedAssets.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// 模型使用管理器
/// 资源分包修改(逻辑自己吧资源包标记注销)
/// </summary>
/// <see cref="ResourceManager"/>
/// <remarks>
/// 模型使用说明:
///ModelAssetManager.Singleton.InstantiateModel("模型名"); //实例化对应预设体
///ModelAssetManager.Singleton.GetAnimationClip("动画片段名"); //获取对应动画片段
///所有资源使用后都应手动进行卸载
///逻辑层面只需要对机甲模型进行卸载, 某些机甲拥有自定义动画片段,需对动画片段进行自动卸载。
///如新手机甲拥有ext_char_1001_afterattack 动画,需对该动画进行卸载
///</remarks>
public class ModelAssetManager : SingletonTemplate<ModelAssetManager>
{
    /// <summary>
    /// 角色动画资源片段
    /// </summary>
    private Dictionary<string, ModelAssetManager.AnimationClipUsage> charAnimAssets = new Dictionary<string, AnimationClipUsage>();

    /// <summary>
    /// 模型资源索引
    /// </summary>
    private Dictionary<string, ModelAssetManager.ModelBundleRef> modelMap = new Dictionary<string, ModelBundleRef>();

    /// <summary>
    /// 材质资源索引
    /// </summary>
    private Dictionary<string, ModelAssetManager.MaterialBundleRef> materialMap = new Dictionary<string, MaterialBundleRef>();


    #region MODEL
    /// <summary>
    /// 预加载模型
    /// </summary>
    /// <param name="name"></param>
    public void PreLoadModel(string name)
    {
        // A cached model is not requested again, so repeated preloads add no extra bundle
        // references.
        if (modelMap.ContainsKey(name))
        {
            return;
        }
        // Example: model "1001" is looked up in bundle "c_1001", which the pool turns into the
        // file "c_1001.unity3d".
        string abName = "c_" + name;
        AssetBundleInfo bundleInfo = ResourceBundlePool.RequestResourceBundleImmediate(abName);
        if (bundleInfo.mainAssetBundle == null)
        {
            // Nothing is cached on failure, so each later request for this name tries the load
            // again.
            Logger.err("加载模型错误:" + name);
            return;
        }
        ModelAssetManager.ModelBundleRef modelRef = new ModelAssetManager.ModelBundleRef(bundleInfo, name);
        modelMap.Add(name, modelRef);
    }

    /// <summary>
    /// 获取模型实例
    /// </summary>
    /// <param name="name">资源包名称</param>
    /// <returns>模型实例</returns>
    public GameObject InstantiateModel(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        // Loads on demand, so the first call for a model can block while its bundle and
        // dependencies are read from disk.
        if (!modelMap.ContainsKey(name))
        {
            PreLoadModel(name);
        }
        ModelAssetManager.ModelBundleRef modelRef = null;
        // The second lookup catches the case where the preload above failed and cached nothing.
        if (!modelMap.TryGetValue(name, out modelRef))
        {
            return null;
        }
        // Each call returns a new scene instance, while the loaded prefab stays cached as the
        // template.
        return GameObject.Instantiate(modelRef.modelObj) as GameObject;
    }
    #endregion

    #region Material
    /// <summary>
    /// 预加载材质球资源
    /// </summary>
    /// <param name="name"></param>
    private void LoadMatrial(string name)
    {

        if (materialMap.ContainsKey(name))
        {
            return;
        }
        // Materials use the "cmat_" prefix, e.g. "metal" is read from "cmat_metal.unity3d".
        string abName = "cmat_" + name;
        AssetBundleInfo bundleInfo = ResourceBundlePool.RequestResourceBundleImmediate(abName);
        if (bundleInfo.mainAssetBundle == null)
        {
            Logger.err("加载材质错误:" + name);
            return;
        }
        ModelAssetManager.MaterialBundleRef matRef = new ModelAssetManager.MaterialBundleRef(bundleInfo, name);
        materialMap.Add(name, matRef);
    }


    /// <summary>
    /// 实例化材质球资源
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public Material InstantiateMaterial(string name)
    {
        if (!materialMap.ContainsKey(name))
        {
            LoadMatrial(name);
        }
        ModelAssetManager.MaterialBundleRef matRef = null;
        if (!materialMap.TryGetValue(name, out matRef))
        {
            return null;
        }
        // The Material copy constructor gives each caller its own copy, so changing its properties
        // leaves the cached material and other users untouched.
        return new Material(matRef.mat);
    }
    #endregion

    #region AnimationClip
    /// <summary>
    /// 根据动画名获取AnimationClip对象
    /// </summary>
    /// <param name="clipName"></param>
    /// <returns></returns>
    public AnimationClip GetAnimationClip(string clipName)
    {
        // The clip name is lowercased and used as the cache key, the bundle suffix and the asset
        // name, so "Run" and "run" share one entry.
        clipName = clipName.ToLower();
        if (charAnimAssets.ContainsKey(clipName))
        {
            // A cached entry is returned even if its clip failed to load, so a null result then
            // stays until the entry is cleared.
            return charAnimAssets[clipName].clip;
        }
        string abName = "anim_" + clipName;

        // This path keeps no reference count; the bundle is shared through the pool's name map and
        // is unloaded outright by Destroy.
        AssetBundle ab = ResourceBundlePool.LoadSingleAssetBundle(abName);
        if (ab == null)
        {
            return null;
        }
        ModelAssetManager.AnimationClipUsage anim = new ModelAssetManager.AnimationClipUsage();
        anim.bundel = ab;
        anim.abName = abName;
        // The asset inside the bundle must carry the lowercased clip name; otherwise the entry is
        // cached with a null clip.
        AnimationClip clip = ab.LoadAsset<AnimationClip>(clipName);
        if (clip != null)
        {
            anim.clip = clip;
        }

        charAnimAssets.Add(clipName, anim);

        return anim.clip;
    }
    #endregion

    #region CLEAR
    /// <summary>
    /// 根据模型名删除单个模型资源
    /// </summary>
    /// <param name="name"></param>
    public void ClearModelAsset(string name)
    {
        ModelAssetManager.ModelBundleRef modelRef = null;
        // Unknown names are ignored, so clearing twice is harmless.
        if (!modelMap.TryGetValue(name, out modelRef))
        {
            return;
        }
        // Releasing lowers the count of the main bundle and of each dependency recorded for it,
        // unloading any that reach zero.
        modelRef.bundleInfo.ReleaseBundle();
        modelMap.Remove(name);
    }

    /// <summary>
    /// 根据Anim bundle名删除动画资源
    /// </summary>
    /// <param name="abname"></param>
    public void ClearAnimationClipAsset(string abname)
    {
        ModelAssetManager.AnimationClipUsage anim = null;
        // The key is the lowercased clip name stored by GetAnimationClip, e.g. "run", not the
        // "anim_run" bundle name.
        if (!charAnimAssets.TryGetValue(abname, out anim))
        {
            return;
        }
        // Destroy unloads the clip's bundle and its loaded assets, so any remaining references to
        // that clip become invalid.
        anim.Destroy();
        charAnimAssets.Remove(abname);
    }

    /// <summary>
    /// 清空所有内存动画/材质/模型资源
    /// </summary>
    public void ClearAllAsset()
    {
        // Each clear below runs its own GC.Collect and UnloadUnusedAssets, so this call does both
        // three times.
        ClearAllModelAsset();
        ClearAllMatarialAsset();
        ClearAllAnimationAsset();
    }

    /// <summary>
    /// 清空所有内存模型资源
    /// </summary>
    public void ClearAllModelAsset()
    {
        foreach (var item in modelMap)
        {
            // Every cached model gives back the one reference its preload took, which may leave a
            // bundle loaded if other holders still count on it.
            item.Value.bundleInfo.ReleaseBundle();
        }
        modelMap.Clear();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 清空所有内存材质资源
    /// </summary>
    public void ClearAllMatarialAsset()
    {
        foreach (var item in materialMap)
        {
            item.Value.bundleInfo.ReleaseBundle();
        }
        materialMap.Clear();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 清空所有内存动画资源
    /// </summary>
    public void ClearAllAnimationAsset()
    {
        foreach (var item in charAnimAssets)
        {
            item.Value.Destroy();
        }
        charAnimAssets.Clear();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }
    #endregion

    #region INNER CLASS
    /// <summary>
    /// Holds a clip with the bundle it came from and that bundle's name without the ".unity3d"
    /// suffix.
    /// </summary>
    private class AnimationClipUsage
    {
        public AnimationClip clip;
        public AssetBundle bundel;
        public string abName;

        public void Destroy()
        {
            clip = null;
            // The suffix is added back because the pool keys bundles with ".unity3d", e.g.
            // "anim_run" is removed as "anim_run.unity3d".
            ResourceBundlePool.UnloadBundle(abName + ".unity3d", bundel);
        }
    }

    private class ModelBundleRef
    {
        /// <summary>
        /// Holds the loaded prefab together with the AssetBundleInfo whose release gives back its
        /// bundle references.
        /// </summary>
        public GameObject modelObj { get; private set; }
        public AssetBundleInfo bundleInfo { get; private set; }

        public ModelBundleRef(AssetBundleInfo bundleInfo, string name)
        {
            this.bundleInfo = bundleInfo;
            // The prefab is looked up in the bundle by the model name itself, so bundle "c_1001"
            // must contain an asset named "1001".
            this.modelObj = this.bundleInfo.mainAssetBundle.LoadAsset<GameObject>(name);
        }
    }

    private class MaterialBundleRef
    {
        public Material mat { get; private set; }
        public AssetBundleInfo bundleInfo { get; private set; }

        public MaterialBundleRef(AssetBundleInfo bundleInfo, string name)
        {
            this.bundleInfo = bundleInfo;
            // As with models, the material asset must be named after the requested material.
            this.mat = this.bundleInfo.mainAssetBundle.LoadAsset<Material>(name);
        }
    }
    #endregion
}
