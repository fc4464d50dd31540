/*
 * Default state for the GameManager state machine: async preload finishes at once through its
 * callback, sync preload sets a flag that leaving clears, and the other hooks are empty so
 * subclasses override only what they need.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameBaseState : State<GameManager>
{
    protected bool isPreload;
    #region State implementation

    public GameBaseState()
        : base()
    { }

    public override IEnumerator AsyncPreload(Action callback)
    {
        // The callback runs before the first yield, so the caller sees preload finish on the
        // coroutine's first step.
        callback();
        yield return null;
    }

    public override void SyncPreload()
    {
        isPreload = true;
    }

    public override void onEnter(object obj)
    {

    }

    public override void onUpdate()
    {
    }

    public override void onLeave(int stateID)
    {
        isPreload = false;
    }

    public override int getStateId()
    {
        return (int)(GameManager.GameState.Invalid);
    }

    public override void onFixedUpdate()
    {
    }

    public override void onLateUpdate()
    {
    }
    #endregion
}
