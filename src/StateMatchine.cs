using System;
using System.Collections.Generic;

/// <summary>
/// States registered by id. A changeState made while a change is running (from onLeave or onEnter)
/// is queued and runs when the current change is done; if several are queued the latest wins.
/// </summary>
public class StateMatchine<T>
{
    private Dictionary<int, State<T>> mStates = new Dictionary<int, State<T>>();
    private State<T> mCurrent;
    private int mCurrentId;
    private bool mChanging;
    private bool mHasPending;
    private int mPendingId;
    private object mPendingParam;

    public StateMatchine(T owner)
    {
    }

    public void registerState(int id, State<T> state)
    {
        mStates[id] = state;
    }

    /// <summary>
    /// The id of the current state, 0 before any state is entered.
    /// </summary>
    public int getCurrentState()
    {
        return mCurrentId;
    }

    public void changeState(int id, object param)
    {
        mPendingId = id;
        mPendingParam = param;
        mHasPending = true;
        if (mChanging)
        {
            return;
        }
        mChanging = true;
        try
        {
            while (mHasPending)
            {
                mHasPending = false;
                State<T> next;
                if (!mStates.TryGetValue(mPendingId, out next))
                {
                    Logger.err("未注册的状态:" + mPendingId);
                    continue;
                }
                int nextId = mPendingId;
                object nextParam = mPendingParam;
                if (mCurrent != null)
                {
                    mCurrent.onLeave(nextId);
                }
                mCurrent = next;
                mCurrentId = nextId;
                next.SyncPreload();
                next.onEnter(nextParam);
            }
        }
        finally
        {
            mChanging = false;
        }
    }

    public void update()
    {
        if (mCurrent != null)
        {
            mCurrent.onUpdate();
        }
    }

    /// <summary>
    /// Starts the state's AsyncPreload as a coroutine and returns its coroutine id, or 0 for an
    /// unknown state.
    /// </summary>
    public long AsyncPreloadNextStateRes(int id, Action callback)
    {
        State<T> state;
        if (!mStates.TryGetValue(id, out state))
        {
            return 0;
        }
        return CoroutineManager.Singleton.startCoroutine(state.AsyncPreload(callback));
    }

    public void clear()
    {
        mCurrent = null;
        mCurrentId = 0;
        mStates.Clear();
    }
}
