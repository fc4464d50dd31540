/*
 * Tracks one opening hole: whether it is locked, which box it holds and how many seconds are left.
 * The countdown is recomputed from the wall clock since AddBox, and long waits get a local
 * notification.
 */
using System;
using System.Linq;
using Data.Beans;

/// <summary>
/// 宝箱孔
/// </summary>
public class TimeBoxOpenUnit
{   
    private int tempTime;
    private DateTime boxOpenTimer;

    public TimeBoxOpenUnit(int index)
    {
        Index = index;

        // Index is 0-based, so with t_boxHole 2 the holes at 0 and 1 start unlocked.
        if (index < SingletonTemplate<PlayerInfo>.Singleton.userLevelBean.t_boxHole)
        {            
            unlockState = 1;
        }
        else
        {
            unlockState = 0;
        }
    }

    public int unlockState
    {
        get;
        private set;
    }

    public int boxId
    {
        get;
        private set;
    }

    public int boxOpenLeftTime
    {
        get;
        private set;
    }

    public int  unlockLevel
    {
        get { return SingletonTemplate<TimeBoxData>.Singleton.GetUnlockLevel( Index+1); }
    }

    public t_boxBean boxBean
    {
        get;
        private set;
    }

    public int Index
    {
        get;
        private set;
    }

    public void SetUnlock()
    {
        unlockState = 1;
    }

    public void AddBox(int id, int time)
    {
        boxId = id;
        boxOpenLeftTime = time;
        tempTime = time;
        boxOpenTimer = DateTime.Now;
        boxBean = BeanFactory.getBoxBean(id);

        // Only waits over 60 seconds get a notification, keyed by Index so Timer can cancel it.
        if (time > 60)
        {
            SDKFactory.Get.AddLocalNotification(0, string.Format("【{0}】已经开启了", boxBean.t_name), "宝箱开启", this.Index, time, "");
        }
    }

    public bool IsAppBox()
    {
        return (unlockState == 1 && boxId == 0);
    }

    public bool IsOpenBox()
    {
        return (boxId != 0 && boxOpenLeftTime <= 0);
    }

    public int FastOpenBoxMoney()
    {        
        // t_time is in milliseconds. Example: 3600000 ms gives 3600 s; with 900 s left and t_money
        // 10 the cost is 2.5, rounded up to 3.
        int totalTime = boxBean.t_time / 1000;
        float money = ((float)boxOpenLeftTime / totalTime) * boxBean.t_money;
        if (money - (int)money > 0)
        {
            money += 1;
        }       

        return (int)money;
    }

    public void Timer()
    {
        TimeSpan time = DateTime.Now - boxOpenTimer;
        // Elapsed real time is subtracted from the start value, so skipped ticks do not make the
        // countdown drift.
        boxOpenLeftTime = tempTime - (int)time.TotalSeconds;
        if (boxOpenLeftTime < 0)
        {
            tempTime = 0;
            boxOpenLeftTime = 0;
        }

        if (boxOpenLeftTime == 60)
        {
            SDKFactory.Get.RemoveLocalNotification(Index);
        }
        
    }

    public void Remove()
    {
        boxId = 0;
        boxOpenLeftTime = 0;
        boxBean = null;
    }
}
