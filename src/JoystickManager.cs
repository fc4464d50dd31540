/*
 * Chooses one of two input sources at startup and exposes its direction through MoveDirection.
 * Init reads the fixedJoystick preference, saving 1 when it is absent, and initialises either the
 * arrow pad through DirJoysticManager or InputManager. update copies that source's direction on
 * each call unless OtherConsole has taken over; while it has, OtherConsole sets moveDirection
 * itself and puts the player into the move state.
 */
using UnityEngine;
using Message;

public class JoystickManager : SingletonTemplate<JoystickManager>
{
    private Vector3 moveDirection;

    /// <summary>
    /// While true, update returns at once and leaves moveDirection to OtherConsole.
    /// </summary>
    private bool otherConsole = false;
    private ActorPlayer mPlayer;

    private bool IsFixedJoystick = true;
    public Vector3 MoveDirection
    {
        get
        {
            return moveDirection;
        }
    }
    /// <summary>
    /// 初始化方法
    /// </summary>
    public void Init()
    {
        
        if (!PlayerPrefs.HasKey("fixedJoystick"))
        {
            IsFixedJoystick = true;
            PlayerPrefs.SetInt("fixedJoystick", 1);
            PlayerPrefs.Save();
        }
        else
        {
            // Any stored value other than 1 selects InputManager.
            IsFixedJoystick = (PlayerPrefs.GetInt("fixedJoystick") == 1);
        }
        
        if (IsFixedJoystick)
        {
            SingletonTemplate<DirJoysticManager>.Singleton.Init();
        }
        else
        {
            SingletonTemplate<InputManager>.Singleton.initialize();
        }
    }
    /// <summary>
    /// 释放方法
    /// </summary>
    public override void Destroy()
    {
        // Destroys the source Init chose; IsFixedJoystick isn't re-read, so a preference changed
        // since Init doesn't affect this.
        base.Destroy();
        if (IsFixedJoystick)
        {
            
            SingletonTemplate<DirJoysticManager>.Singleton.Destroy();
        }
        else
        {
            
            SingletonTemplate<InputManager>.Singleton.Destroy();
        }
    }
    /// <summary>
    /// 摇杆监听方法
    /// </summary>
    public void update()
    {
        if (otherConsole)
        {
            return;
        }
        if (!IsFixedJoystick)
        {
            // InputManager is stepped here before its direction is read, while DirJoysticManager's
            // direction is pushed in by JoystickConsole.
            SingletonTemplate<InputManager>.Singleton.update();
            moveDirection = SingletonTemplate<InputManager>.Singleton.MoveDirection;
        }
        else
        {
            moveDirection = SingletonTemplate<DirJoysticManager>.Singleton.MoveDirection;
        }
    }
    /// <summary>
    /// 人物移动
    /// </summary>
    private void Move()
    {
        // The player is fetched lazily on the first call that needs it.
        if (mPlayer == null)
        {
            mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        }
        if (mPlayer == null || mPlayer.getShowObj == null || !mPlayer.isCanMove())
        {
            return;
        }
        if (mPlayer.getCurrentState() != ActorState.Move)
        {
            mPlayer.changeState(ActorState.Move, null);
        }
    }

    /// <summary>
    /// 其他摇杆输出
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="console"></param>
    public void OtherConsole(JoystickConsole.Direction dir, bool console)
    {
        // false hands control back and zeroes moveDirection. true maps the direction to a unit
        // vector and requests the move state; Center matches no case, so moveDirection stays as it
        // was and Move isn't called.
        otherConsole = console;
        if (!console)
        {
            moveDirection = Vector3.zero;
            return;
        }
        Vector3 tempDir = new Vector3(0, 0, 1);
        switch (dir)
        {
            case JoystickConsole.Direction.Left:
                tempDir = new Vector3(-1, 0, 0);
                moveDirection = tempDir;
                Move();
                break;
            case JoystickConsole.Direction.Right:
                tempDir = new Vector3(1, 0, 0);
                moveDirection = tempDir;
                Move();
                break;
            case JoystickConsole.Direction.Up:
                tempDir = new Vector3(0, 0, 1);
                moveDirection = tempDir;
                Move();
                break;
            case JoystickConsole.Direction.Down:
                tempDir = new Vector3(0, 0, -1);
                moveDirection = tempDir;
                Move();
                break;
        }

    }



}
