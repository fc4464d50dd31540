/*
 * Window whose base show step also activates its prefab, with onDisplay and onDesappear switching
 * the prefab's active state on and off.
 */
using UnityEngine;

public class BaseChildWindow : BaseWindow
{
    public BaseChildWindow(string name, string prefabPath) : base(name, prefabPath) { }

    protected override void onShow() {
        base.onShow();
        onDisplay();
    }

    public virtual void onDisplay()
    {
        mWinPrefab.SetActive(true);
    }

    public virtual void onDesappear()
    {
        mWinPrefab.SetActive(false);
    }
}
