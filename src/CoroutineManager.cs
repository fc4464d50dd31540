using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines and delayed calls for plain C# objects; each gets a long id for stopping it.
/// </summary>
public class CoroutineManager : SingletonBehaviour<CoroutineManager>
{
    private long mNextId;
    private Dictionary<long, IEnumerator> mCoroutines = new Dictionary<long, IEnumerator>();
    private Dictionary<object, long> mSingleCalls = new Dictionary<object, long>();

    public long startCoroutine(IEnumerator co)
    {
        long id = ++mNextId;
        IEnumerator routine = run(id, co);
        mCoroutines[id] = routine;
        StartCoroutine(routine);
        return id;
    }

    private IEnumerator run(long id, IEnumerator co)
    {
        yield return co;
        mCoroutines.Remove(id);
    }

    public void stopCoroutine(long id)
    {
        IEnumerator routine;
        if (mCoroutines.TryGetValue(id, out routine))
        {
            mCoroutines.Remove(id);
            StopCoroutine(routine);
        }
    }

    public long delayedCall(float delay, Action callback)
    {
        return startCoroutine(delayRoutine(delay, callback));
    }

    public long delayedCall(float delay, Action<object> callback, object param)
    {
        return startCoroutine(delayRoutine(delay, () => callback(param)));
    }

    private IEnumerator delayRoutine(float delay, Action callback)
    {
        yield return new WaitForSeconds(delay);
        callback();
    }

    /// <summary>
    /// One pending call per key: a new call replaces the previous one, and the call is dropped when
    /// the key is a Unity object that has been destroyed by then.
    /// </summary>
    public void SingleAutoDelayedCall(float delay, Action callback, object key)
    {
        RemoveSingleAutoDelayedCall(key);
        mSingleCalls[key] = delayedCall(delay, () =>
        {
            mSingleCalls.Remove(key);
            UnityEngine.Object o = key as UnityEngine.Object;
            if (!ReferenceEquals(o, null) && o == null)
                return;
            callback();
        });
    }

    public void RemoveSingleAutoDelayedCall(object key)
    {
        long id;
        if (key != null && mSingleCalls.TryGetValue(key, out id))
        {
            mSingleCalls.Remove(key);
            stopCoroutine(id);
        }
    }
}
