using Message;
using UnityEngine;

/// <summary>
/// The local player: walks by the stick where the map allows, tells the server its moves and stops,
/// carries the camera and shows the death prompt while dead.
/// </summary>
public class ActorPlayer : Actor
{
    public ActorPlayer(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0) : base(templateId, actorType, camp, actorId)
    {
    }

    public override void initalizeComplated()
    {
        base.initalizeComplated();
        SingletonBehaviourTemp<CameraManager>.Singleton.init(TransformExt);
    }

    public ActorState getCurrentState()
    {
        return getCurState();
    }

    /// <summary>
    /// Only a standing or walking player takes input (walking, bombs).
    /// </summary>
    public bool isCanMove()
    {
        ActorState state = getCurState();
        return state == ActorState.Idle || state == ActorState.Move;
    }

    public bool IsHurt()
    {
        return getCurState() == ActorState.Hurt;
    }

    public void TranslateTo(Vector3 pos)
    {
        TransformExt.position = pos;
    }

    /// <summary>
    /// The server tells that a property (type) can grow no further.
    /// </summary>
    public void NoticePorpertyMax(int type)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("属性已达上限");
    }

    /// <summary>
    /// Move is refused while the player can't move; Revive takes the death prompt away.
    /// </summary>
    public override void changeState(ActorState state, object param = null)
    {
        if (state == ActorState.Move && !isCanMove())
        {
            return;
        }
        if (state == ActorState.Revive && SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowDeathPrompts))
        {
            SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowDeathPrompts);
        }
        base.changeState(state, param);
    }

    public override void selfKill(bool isDestroy)
    {
        base.selfKill(isDestroy);
        if (!isDestroy)
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowDeathPrompts);
        }
    }

    /// <summary>
    /// Follows the stick along its main axis; a released stick stands the player. A new direction is
    /// sent to the server with the position it starts from.
    /// </summary>
    public override void moveUpdate()
    {
        Vector3 stick = SingletonTemplate<JoystickManager>.Singleton.MoveDirection;
        if (stick == Vector3.zero)
        {
            changeState(ActorState.Idle);
            return;
        }
        MapPoint dir = Mathf.Abs(stick.x) >= Mathf.Abs(stick.z) ? new MapPoint(stick.x > 0 ? 1 : -1, 0) : new MapPoint(0, stick.z > 0 ? -1 : 1);
        if (!mMoving || !dir.Equals(mDir))
        {
            setDirection(dir);
            mMoving = true;
            Vec3 serverDir = new Vec3() { x = dir.x, y = 0, z = dir.y };
            SingletonTemplate<FightService>.Singleton.reqActorMove(SingletonTemplate<MapManager>.Singleton.PositionToServerPoint(TransformExt.position), serverDir);
        }
        moveStep();
    }

    public override void moveLeave()
    {
        if (mMoving)
        {
            SingletonTemplate<FightService>.Singleton.reqStopMove(SingletonTemplate<MapManager>.Singleton.PositionToServerPoint(TransformExt.position));
        }
        base.moveLeave();
    }
}
