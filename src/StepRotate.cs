using UnityEngine;

/// <summary>
/// 分步旋转
/// </summary>
public class StepRotate : MonoBehaviour
{
    /// <summary>
    /// 每周步数
    /// </summary>
    public int step = 1;

    /// <summary>
    /// 间隔时间
    /// </summary>
    public float timer = 0.1f;

    /// <summary>
    /// 方向 1逆时针, -1顺时针
    /// </summary>
    public int dir = 1;

    private float angle = 90;
    private float tempTime = 0;

    void Start()
    {
        // One step is a full turn divided by step, e.g. 8 steps gives 45 degrees. step must be
        // positive.
        this.angle = 360f / this.step;
    }

    private void FixedUpdate()
    {
        // Timing uses Time.time, so rotations are spaced by timer, rounded up to the fixed-update
        // rate.
        if (Time.time - this.tempTime >= this.timer)
        {
            this.tempTime = Time.time;
            transform.localEulerAngles += new Vector3(0, 0, this.angle * this.dir);
        }
    }
}
