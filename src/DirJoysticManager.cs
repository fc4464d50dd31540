/*
 * Stores the latest movement direction from the on-screen arrow pad and switches the main player
 * into the move state. Init caches the player and opens the joystick window if it isn't already
 * open. SetDirection stores the vector and negates it while the player's isBeChaos flag is set.
 * Update runs each frame while a direction is held and starts movement when the player is allowed
 * to move.
 */
using UnityEngine;

public class DirJoysticManager : SingletonTemplate<DirJoysticManager>
{
    private ActorPlayer mPlayer;
    Vector3 dir = new Vector3();

    public DirJoysticManager()
    {
    }

    public Vector3 MoveDirection
    {
        get
        {
            return dir;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowJoystick"))
        {
            SingletonTemplate<WindowManager>.Singleton.openRoot("WindowJoystick", null, UILayout.Center, UILayer.Popup);
        }
    }

    /// <summary>
    /// 设置方向
    /// </summary>
    public void SetDirection(Vector3 dir)
    {
        this.dir = dir;
        if (mPlayer == null)
        {
            mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        }
        // Negating swaps opposite directions, e.g. a left press (-1,0,0) is stored as (1,0,0).
        if (mPlayer != null && mPlayer.isBeChaos)
        {
            this.dir *= -1f;
        }
    }
    /// <summary>
    /// 人物移动
    /// </summary>
    private void Move()
    {
        if (mPlayer.getCurrentState() != ActorState.Move)
        {
            mPlayer.changeState(ActorState.Move, null);
        }
    }
    public void Update()
    {
        if (mPlayer == null || mPlayer.getShowObj == null || !mPlayer.isCanMove())
        {
            return;
        }
        if (mPlayer.getCurrentState() != ActorState.Move)
        {
            if (mPlayer.IsHurt())
            {
                return;
            }
            Move();
        }
    }
}
