using UnityEngine;

/// <summary>
/// Shows the update window while AssetsUpdateManager brings the local files up to date, then loads
/// the bundle manifest, tables, windows and services and goes to Login.
/// </summary>
public class GameUpdateState : GameBaseState
{
    private GameObject mWindow;

    public GameUpdateState()
        : base()
    { }

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        // The window is a plain prefab under Resources: the bundles are not loaded yet.
        GameObject prefab = Resources.Load<GameObject>("_Prefab/UI/WindowUpdateRes");
        if (prefab != null)
        {
            mWindow = GameObject.Instantiate(prefab);
            mWindow.GetComponent<WindowUpdateRes>().Init();
        }
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.StartUpdate(onUpdateFinished);
    }

    private void onUpdateFinished()
    {
        ResourceBundlePool.Init();
        SingletonBehaviour<GameManager>.Singleton.initAssets();
        if (mWindow != null)
        {
            GameObject.Destroy(mWindow);
            mWindow = null;
        }
        SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
    }
}
