/*
 * Moves this object in a straight line to a target Transform at a given speed, then disables
 * itself and invokes an optional callback with a caller-supplied parameter. Init sets the state,
 * and LateUpdate interpolates each frame until the move finishes.
 */
using System;

using UnityEngine;

public class MoveToTarget : MonoBehaviour
{
    private Action<object> onComplete;
    private Transform target;
    private float time;
    private object param;

    private float startTime;
    private Vector3 startPos;
    private bool isMove = false;

    /// <summary>
    /// MovetToTarget组件初始化与启动方法
    /// </summary>
    /// <param name="target">目标物体的Transform</param>
    /// <param name="speed">移动速度</param>
    /// <param name="param">参数(通过Action回调)</param>
    public void Init(Transform target, float speed, object param, Action<object> onComplete = null)
    {
        this.enabled = true;
        this.isMove = true;
        this.onComplete = onComplete;
        this.target = target;
        this.param = param;

        this.startPos = transform.position;
        var dis = Vector3.Distance(target.position, startPos);
        // Duration comes from distance and speed: 10 units at speed 5 gives 2 seconds. A zero
        // distance finishes at once.
        this.time = dis / speed;
        if (this.time == 0)
        {
            MoveComplete();
        }
        this.startTime = Time.time;
    }

    private void LateUpdate()
    {
        if (!isMove) return;
        var t = (Time.time - startTime) / time;

        // The target position is reread each frame, so a moving target is tracked.
        transform.position = Vector3.Lerp(startPos, target.position, t);

        if (t >= 1)
        {
            MoveComplete();
        }
    }

    private void MoveComplete()
    {
        this.enabled = false;
        this.isMove = false;
        if (onComplete != null)
        {
            onComplete(param);
        }

    }






}
