using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the local position from from through each step's to in turn.
/// </summary>
public class TweenStepPosition : TweenBase
{
    public Vector3 from;
    public List<StepData> stepDatas = new List<StepData>();

    protected override float getDuration()
    {
        return stepsDuration(stepDatas);
    }

    protected override void apply(float factor)
    {
        transform.localPosition = evaluateSteps(from, stepDatas, factor);
    }
}
