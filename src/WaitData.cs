/*
 * Shows a blocking wait window while a registered request goes unanswered. StartUp with an id from
 * reqMap enables Update, which opens WindowWait after 0.5 seconds. End with an id from resMap
 * closes that window, or just stops the timer if the window has not opened yet. An open wait
 * window closes itself after 5 seconds. Init must run first, since it creates both maps.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaitData : SingletonBehaviour<WaitData>
{
    Dictionary<int, int> reqMap;
    Dictionary<int, int> resMap;
    const float delayTime = 0.5f;
    const float duration = 5;
    float tempTime;
    bool startUpWait = false;
    public WaitData()
    {
        
    }

    public override void Awake()
    {
        // Update runs only while a wait is pending.
        enabled = false;
    }

    public void Init()
    {
        reqMap = new Dictionary<int, int>();
        resMap = new Dictionary<int, int>();
    }

    public void AddStartUpWait(int reqId)
    {
        // The stored value is unused; only key membership is checked.
        reqMap[reqId] = 0;
    }

    public void AddEndWait(int resId)
    {
        resMap[resId] = 0;
    }

    public void StartUp(int sendId)
    {
        if (!reqMap.ContainsKey(sendId))
        {
            return;
        }
        tempTime = Time.time;
        enabled = true;
    }

    public void End(int receiveId)
    {
        if (!resMap.ContainsKey(receiveId))
        {
            return;
        }
        if (startUpWait)
        {
            CloseWait();
        }
        else if (enabled)
        {
            enabled = false;
        }
    }
    public override void Update()
    {
        if (startUpWait)
        {
            if (Time.time - tempTime > duration)
            {
                CloseWait();
            }
            return;
        }

        if (Time.time - tempTime > delayTime)
        {
            OpenWait();
        }
    }

    public void CloseWait()
    {
        enabled = false;
        startUpWait = false;
        SingletonTemplate<WindowManager>.Singleton.close("WindowWait");
    }

    public void OpenWait()
    {
        startUpWait = true;
        tempTime = Time.time;
        SingletonTemplate<WindowManager>.Singleton.open("WindowWait");
    }
}
