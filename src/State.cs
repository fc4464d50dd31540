using System;
using System.Collections;

/// <summary>
/// One state of a StateMatchine owned by a T.
/// </summary>
public abstract class State<T>
{
    /// <summary>
    /// Loads what the state needs ahead of time; runs as a coroutine and calls callback when done.
    /// </summary>
    public abstract IEnumerator AsyncPreload(Action callback);
    /// <summary>
    /// Called just before onEnter.
    /// </summary>
    public abstract void SyncPreload();
    public abstract void onEnter(object obj);
    public abstract void onUpdate();
    public abstract void onFixedUpdate();
    public abstract void onLateUpdate();
    /// <summary>
    /// stateID is the state being entered next.
    /// </summary>
    public abstract void onLeave(int stateID);
    public abstract int getStateId();
}
