using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Audio clips by resource id: the t_resources row names the clip, which is read from the bundle
/// "audio_" + name under GameConfig.DataPath. Bundles stay loaded until DestroyAllFightAudioClipAb.
/// </summary>
public class AudioAssetManager : SingletonTemplate<AudioAssetManager>
{
    private Dictionary<int, AudioClip> mClips = new Dictionary<int, AudioClip>();
    private Dictionary<string, AssetBundle> mBundles = new Dictionary<string, AssetBundle>();

    public AudioClip GetAudioClip(int audioId)
    {
        AudioClip clip;
        if (mClips.TryGetValue(audioId, out clip))
        {
            return clip;
        }
        Data.Beans.t_resourcesBean bean = BeanFactory.getResourcesBean(audioId);
        if (bean == null || string.IsNullOrEmpty(bean.t_name))
        {
            return null;
        }
        string abName = "audio_" + bean.t_name;
        AssetBundle ab = ResourceBundlePool.LoadSingleAssetBundle(abName);
        if (ab == null)
        {
            return null;
        }
        mBundles[abName + ".unity3d"] = ab;
        clip = ab.LoadAsset<AudioClip>(bean.t_name);
        if (clip != null)
        {
            mClips[audioId] = clip;
        }
        return clip;
    }

    /// <summary>
    /// Unloads every audio bundle loaded so far, e.g. when a battle's map goes; clips load again
    /// on their next use.
    /// </summary>
    public void DestroyAllFightAudioClipAb()
    {
        foreach (KeyValuePair<string, AssetBundle> kv in mBundles)
        {
            ResourceBundlePool.UnloadBundle(kv.Key, kv.Value);
        }
        mBundles.Clear();
        mClips.Clear();
    }
}
