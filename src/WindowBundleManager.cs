/*
 * Keeps one window instance per lowercased window name together with the bundle reference it was
 * built from. A first request loads "wnd_" plus the name and then builds the instance, while
 * release destroys the instance and gives the bundle reference back.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 窗口Bundle 管理器
/// </summary>
public class WindowBundleManager : SingletonTemplate<WindowBundleManager>
{

    private class WinBundleRef
    {
        public GameObject winObj;
        public AssetBundleInfo bundleInfo;
    }

    private Dictionary<string, WinBundleRef> usedWinAssetInfos = new Dictionary<string, WinBundleRef>();

    public GameObject GetWinInstance(string name)
    {
        // Names are lowercased for the map key, the "wnd_" bundle name and the asset name, e.g.
        // "Bag" uses bundle "wnd_bag" and asset "bag".
        name = name.ToLower();
        GameObject winObject = null;
        WinBundleRef pair = null;
        if (usedWinAssetInfos.TryGetValue(name, out pair))
        {
            // A destroyed instance tests as null, so the next request builds a new one from the
            // bundle still held.
            if (pair.winObj == null)
            {
                pair.winObj = GameObject.Instantiate(pair.bundleInfo.mainAssetBundle.LoadAsset<GameObject>(name));
            }
            winObject = pair.winObj;
        }
        else
        {
            pair = new WinBundleRef();
            string abName = "wnd_" + name;
            pair.bundleInfo = ResourceBundlePool.RequestResourceBundleImmediate(abName);
            usedWinAssetInfos.Add(name, pair);
            // The recursive call finds the entry just added and takes the instantiate branch.
            winObject = GetWinInstance(name);
        }
        return winObject;
    }
    /// <summary>
    /// 释放窗口实例及资源包
    /// </summary>
    /// <param name="mWinPrefab"></param>
    /// <param name="name"></param>
    public void ReleaseWinRes(GameObject mWinPrefab, string name)
    {
        // Destroys at once rather than at frame end, before the bundle reference is released.
        GameObject.DestroyImmediate(mWinPrefab);
        WinBundleRef pair = null;
        // name must be the lowercase key used by GetWinInstance; other casing finds no entry and
        // the bundle stays referenced.
        if (usedWinAssetInfos.TryGetValue(name, out pair))
        {

            pair.bundleInfo.ReleaseBundle();
            usedWinAssetInfos.Remove(name);
        }
    }

}
