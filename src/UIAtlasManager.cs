/*
 * Resolves sprite names to sprites through a cache keyed by lowercased atlas name, each entry
 * mapping sprite names to sprites. A missing atlas is loaded from its bundle on demand, and
 * bundles loaded here are tracked so Clear can unload them. Every failure clears the image's
 * sprite and returns false.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
public class UIAtlasManager : SingletonTemplate<UIAtlasManager>
{   
    /// <summary>
    /// 图集资源索引
    /// </summary>
    private Dictionary<string, Dictionary<string, Sprite>> spritInfos = new Dictionary<string, Dictionary<string, Sprite>>();

    /// <summary>
    /// 临时保存的图集资源
    /// </summary>
    private Dictionary<string, AssetBundle> tempAtlasBundle = new Dictionary<string, AssetBundle>();


    /// <summary>
    /// 通过精灵名设置关联图集,sp与UI在同一目录下
    /// </summary>
    /// <param name="image">UGUI image组件</param>
    /// <param name="spName">精灵名</param>
    public bool SetImageSprite(Image image, string spName)
    {

        if (string.IsNullOrEmpty(spName))
        {
            // An empty name clears the image instead of leaving its old sprite.
            image.sprite = null;
            return false;
        }
        string atlasName;
        // Example: "common;btn_ok" selects atlas "common" and sprite "btn_ok"; any other split
        // count uses the whole string as the sprite name.
        string[] str = spName.split(';');
        if (str.Length == 2)
        {
            atlasName = str[0];
            spName = str[1];
        }
        else
        {

            // Without an atlas prefix the atlas name is taken from the texture the image currently
            // shows.
            atlasName = image.mainTexture.name;
        }
        // Only the atlas name is lowercased; sprite names stay case-sensitive.
        atlasName = atlasName.ToLower();
        if (!spritInfos.ContainsKey(atlasName))
        {
            // A failed load leaves no cache entry, so the next request tries the bundle again.
            if (!LoadAtlasToBundle(atlasName))
            {
                image.sprite = null;
                return false;
            }
        }

        Dictionary<string, Sprite> atlasInfo = spritInfos[atlasName];

        if (!atlasInfo.ContainsKey(spName))
        {
            image.sprite = null;
            return false;
        }
        Sprite sp = atlasInfo[spName];
        // A cached sprite that Unity reports as null drops its atlas's cache entry and is retried
        // with the bare sprite name, so the atlas then comes from the image's current texture.
        if (sp == null) {
            spritInfos.Remove(atlasName);
            return SetImageSprite(image, spName);
        }
        image.sprite = sp;
        return true;
    }

    /// <summary>
    /// 加载图集资源并添加到缓存
    /// </summary>
    /// <param name="bundleName"></param>
    private bool LoadAtlasToBundle(string bundleName)
    {   
        // A bundle already loaded elsewhere is reused and not tracked, so Clear does not unload
        // it.
        AssetBundle item = ResourceBundlePool.GetBundle(bundleName);       
        if (item == null)
        {
            item = ResourceBundlePool.LoadSingleAssetBundle(bundleName);
            if (item == null)
            {
                return false;
            }
            // Only bundles loaded by this method are tracked for unloading by Clear.
            tempAtlasBundle.Add(bundleName, item);
        }

        Sprite[] sprites = item.LoadAllAssets<Sprite>();
        if(sprites == null) {
            return false;
        }
        int count = sprites.Length;
        if (count == 0)
        {
            // An atlas bundle with no sprites counts as a failed load and is not cached.
            return false;
        }

        Dictionary<string, Sprite> dict = new Dictionary<string, Sprite>();
        for (int i = 0; i < count; i++)
        {
            // Dictionary.Add throws on two sprites with the same name, which aborts the atlas load
            // before it is cached.
            dict.Add(sprites[i].name, sprites[i]);
        }
        spritInfos.Add(bundleName, dict);
        return true;
    }

    /// <summary>
    /// 设置图集名
    /// </summary>
    /// <param name="spName"></param>
    private void SetAtlasName(string spName)
    {

    }



    public void Clear()
    {
        spritInfos.Clear();

        // Keys are stored without the suffix, so "common" is unloaded as "common.unity3d"; assets
        // loaded from those bundles are destroyed with them.
        foreach (var kv in tempAtlasBundle)
        {
            ResourceBundlePool.UnloadBundle(kv.Key + ".unity3d", kv.Value);
        }
        tempAtlasBundle.Clear();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
