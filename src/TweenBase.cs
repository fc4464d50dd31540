using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the Tween* components: runs a factor from 0 to 1 (forward) or back to 0 over duration
/// seconds, after delay, one step per frame, and hands it to apply. With autoPlay the tween starts
/// forward from 0 whenever the object is enabled.
/// </summary>
public abstract class TweenBase : MonoBehaviour
{
    /// <summary>
    /// One leg of a stepped tween: the value to reach and the seconds it takes.
    /// </summary>
    [Serializable]
    public class StepData
    {
        public Vector3 to;
        public float duration = 1f;
    }

    public float delay;
    public float duration = 1f;
    public bool autoPlay = true;

    private float mFactor;
    private int mDirection;
    private float mDelayLeft;
    private Action mOnComplete;
    private Action mOnRewind;

    protected virtual float getDuration()
    {
        return duration;
    }

    protected abstract void apply(float factor);

    void OnEnable()
    {
        if (autoPlay)
        {
            mFactor = 0;
            apply(0);
            PlayForward();
        }
    }

    public void PlayForward()
    {
        mDirection = 1;
        mDelayLeft = delay;
    }

    public void PlayBackwards()
    {
        mDirection = -1;
        mDelayLeft = delay;
    }

    public void Pause()
    {
        mDirection = 0;
    }

    /// <summary>
    /// Stops and puts the value back at its start.
    /// </summary>
    public void ResetTweener()
    {
        mDirection = 0;
        mFactor = 0;
        apply(0);
    }

    /// <summary>
    /// Runs each time a forward play reaches the end; a later call replaces the action.
    /// </summary>
    public void OnComplete(Action action)
    {
        mOnComplete = action;
    }

    /// <summary>
    /// Runs each time a backward play reaches the start.
    /// </summary>
    public void OnRewind(Action action)
    {
        mOnRewind = action;
    }

    void Update()
    {
        if (mDirection == 0)
        {
            return;
        }
        if (mDelayLeft > 0)
        {
            mDelayLeft -= Time.deltaTime;
            return;
        }
        float time = getDuration();
        mFactor += mDirection * (time > 0 ? Time.deltaTime / time : 1f);
        if (mFactor >= 1)
        {
            mFactor = 1;
            mDirection = 0;
            apply(1);
            if (mOnComplete != null)
            {
                mOnComplete();
            }
            return;
        }
        if (mFactor <= 0)
        {
            mFactor = 0;
            mDirection = 0;
            apply(0);
            if (mOnRewind != null)
            {
                mOnRewind();
            }
            return;
        }
        apply(mFactor);
    }

    protected static float stepsDuration(List<StepData> steps)
    {
        float total = 0;
        foreach (StepData step in steps)
        {
            total += step.duration;
        }
        return total;
    }

    /// <summary>
    /// The value at factor along from, steps[0].to, steps[1].to, ... with each leg taking its share
    /// of the total time.
    /// </summary>
    protected static Vector3 evaluateSteps(Vector3 from, List<StepData> steps, float factor)
    {
        float time = factor * stepsDuration(steps);
        Vector3 start = from;
        foreach (StepData step in steps)
        {
            if (time <= step.duration)
            {
                return Vector3.Lerp(start, step.to, step.duration > 0 ? time / step.duration : 1f);
            }
            time -= step.duration;
            start = step.to;
        }
        return start;
    }
}
