using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scales from from through each step's to in turn.
/// </summary>
public class TweenStepScale : TweenBase
{
    public Vector3 from = Vector3.one;
    public List<StepData> stepDatas = new List<StepData>();

    protected override float getDuration()
    {
        return stepsDuration(stepDatas);
    }

    protected override void apply(float factor)
    {
        transform.localScale = evaluateSteps(from, stepDatas, factor);
    }
}
