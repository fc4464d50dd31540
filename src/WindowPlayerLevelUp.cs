/*
 * Level-up popup in two parts: PlayerLevelUpData takes the new level, waits a short delay and
 * keeps putting the popup off while the game is in battle. WindowPlayerLevelUp then draws the
 * level as one or two digit sprites and closes after a scale tween when tapped.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerLevelUpData : SingletonTemplate<PlayerLevelUpData>
{
    private int curLevel;

    public PlayerLevelUpData()
    {
    }



    public void SetData(int level)
    {
        // Each call schedules its own LevelUp, and every one reads this field, so they all show
        // the latest level.
        curLevel = level;
        //如果是战斗中延时1秒，其他情况0.5秒显示
        if (SingletonBehaviour<GameManager>.Singleton.CurrentState == GameManager.GameState.Battle)
        {
            CoroutineManager.Singleton.delayedCall(1.0f, LevelUp);
        }
        else
        {
            CoroutineManager.Singleton.delayedCall(0.5f, LevelUp);
        }
    }

    private void LevelUp()
    {
        // Still in battle: retry every second until the state changes, so the popup does not open
        // during battle.
        if (SingletonBehaviour<GameManager>.Singleton.CurrentState == GameManager.GameState.Battle)
        {
            CoroutineManager.Singleton.delayedCall(1.0f, LevelUp);
            return;
        }

        SingletonTemplate<WindowManager>.Singleton.open("WindowPlayerLevelUp", curLevel, UILayout.Center, UILayer.Popup);

    }
}


public class WindowPlayerLevelUp : BaseUIWindow
{
    public WindowPlayerLevelUp()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // mWinParam is expected to be an int level, as LevelUp passes it to open.
        int level = (int)mWinParam;
        string s = level.ToString();
        Image i1 = getComponent<Image>("img_level1");
        Image i2 = getComponent<Image>("img_level2");
        // Digits pick sprites by name: 7 uses "zhsj-sz07" alone, while 12 uses "zhsj-sz01" and
        // "zhsj-sz02"; only the first two digits are drawn.
        if (s.Length == 1)
        {
            setImage("img_level1", "zhsj-sz0" + s);
            i1.SetNativeSize();
            i2.gameObject.SetActive(false);
        }
        else
        {
            setImage("img_level1", "zhsj-sz0" + s[0].ToString());
            setImage("img_level2", "zhsj-sz0" + s[1].ToString());
            i1.SetNativeSize();
            i2.SetNativeSize();
            i2.gameObject.SetActive(true);
        }

        //点击后播放动画并关闭
        UGUIEventLestener.Get(mInterface.gameObject).onClick = delegate (GameObject go)
        {
            TweenStepScale t = getComponent<TweenStepScale>("obj_Root");
            // The window closes only after the tween completes.
            t.OnComplete(() =>
            {
                onClose();
            });
            t.PlayForward();


        };

    }




}
