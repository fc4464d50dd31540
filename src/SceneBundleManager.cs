/*
 * Keeps exactly one scene bundle referenced at a time: the previous one is released, then "s_"
 * plus the level name is requested and its first scene is loaded synchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneBundleManager : SingletonTemplate<SceneBundleManager>
{   
    /// <summary>
    /// 场景 ab包引用
    /// </summary>
    AssetBundleInfo sceneABInfo;

    public void LoadLevelSync(string name)
    {
        if(sceneABInfo != null)
        {
            // The old scene bundle is released before the new request, so a bundle shared by both
            // scenes can be unloaded and loaded again.
            sceneABInfo.ReleaseBundle();
        }

        string abName = "s_" + name;
        sceneABInfo = ResourceBundlePool.RequestResourceBundleImmediate(abName);

        if(sceneABInfo.mainAssetBundle != null)
        {
            // A bundle with no scenes is released again and ends in the error below, and a missing
            // bundle reaches the same error.
            if(sceneABInfo.mainAssetBundle.isStreamedSceneAssetBundle)
            {
                // Loads the bundle's first scene by path, and the bundle stays referenced until
                // the next call.
                SceneManager.LoadScene(sceneABInfo.mainAssetBundle.GetAllScenePaths()[0]);
                return;
            }
            sceneABInfo.ReleaseBundle();
        }
        Logger.err("加载场景失败:" + name);
    }
}
