/*
 * Holds the player's unopened boxes and the four timed opening holes, and drives their countdown.
 * Server messages fill boxItems and boxMap and the hole units, and changes are announced through
 * TimeBoxEventId events for the UI. A coroutine ticks every second: it advances each hole's timer,
 * raises TipInMainScreen in the MainCity scene and calls the single registered onTimer callback.
 * Hole ids in messages are 1-based, while boxUnits is indexed from 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeBoxData:SingletonTemplate<TimeBoxData>
{
    //宝箱最大孔数
    const int BOXUNITCOUNT = 4;

    public enum TimeBoxEventId
    {
        Start = 400000,
        ClickBox = 400001,
        RemoveBox = 400002,
        AddBox = 400003,
        UpdateBox = 400004,
        UpdateTimeBox = 400005,
        TipInMainScreen = 400006,
    }

    /// <summary>
    /// Index i is the hole with id i + 1.
    /// </summary>
    private TimeBoxOpenUnit[] boxUnits;

    //宝箱
    private List<TimeBoxItem> boxItems;
    /// <summary>
    /// Lookup by box id; boxItems holds the same items in arrival order for the list UI.
    /// </summary>
    private Dictionary<int, TimeBoxItem> boxMap;
    
    /// <summary>
    /// Maps a hole count to the first user level, in table order, that grants it.
    /// </summary>
    private Dictionary<int, int> unlockLevelMap;

	private long timerCorId;

    private Action onTimer;

    public TimeBoxData()
    {       
        // Pending notifications are cleared before the units are built; AddBox schedules new ones.
        SDKFactory.Get.ClearLocalNotifications();
        
        boxUnits = new TimeBoxOpenUnit[BOXUNITCOUNT];
        for (int index = 0; index < BOXUNITCOUNT; index++)
        {
            boxUnits[index] = new TimeBoxOpenUnit(index);
        }

        boxItems = new List<TimeBoxItem>();
        boxMap = new Dictionary<int, TimeBoxItem>();

        //处理解锁等级
        unlockLevelMap = new Dictionary<int, int>();
        List<Data.Beans.t_user_levelBean> userLevels = BeanFactory.GetBeanDataManager().t_user_levelContainer.getList();
        foreach (Data.Beans.t_user_levelBean userLevel in userLevels)
        {
            int boxHoleNum = userLevel.t_boxHole;
            // Keeps the first level for each hole count. Example: levels 1 to 5 with t_boxHole
            // 1,1,2,2,3 give {1:1, 2:3, 3:5}.
            if (!unlockLevelMap.ContainsKey(boxHoleNum))
            {
                unlockLevelMap.Add(boxHoleNum, userLevel.t_level);
            }
        }        

        SingletonTemplate<GED>.Singleton.ED.addListener(101028, UpdatePlayerLevel);
        StartUpTimer();
    }

    /// <summary>
    /// 更新玩家等级
    /// </summary>
    /// <param name="e"></param>
    private void UpdatePlayerLevel(BaseEvent e)
    {
        // Only the hole matching the new hole count is unlocked; lower holes were unlocked at
        // construction or on earlier calls. Counts above four are ignored.
        int holeId = SingletonTemplate<PlayerInfo>.Singleton.userLevelBean.t_boxHole - 1;
        if (holeId >= boxUnits.Length)
            return;           

        boxUnits[holeId].SetUnlock();        
    }


    public void AddBoxList(List<Message.BoxInfo> boxInfos)
    {
        foreach (Message.BoxInfo info in boxInfos)
        {
            TimeBoxItem item = new TimeBoxItem(info.id, info.count);
            // A repeated id is still added to boxItems, while boxMap keeps the first item.
            if (!boxMap.ContainsKey(info.id))
            {
                boxMap.Add(info.id, item);
            }

            boxItems.Add(item);
        }
    }

    public void AddTimeBoxList(List<Message.TimeBoxInfo> timeBoxInfos)
    {
        foreach(Message.TimeBoxInfo info in timeBoxInfos)
        {
            boxUnits[info.holeId - 1].AddBox(info.id, info.reminTime);
        }
    }

    /// <summary>
    /// 更新宝箱
    /// </summary>
    /// <param name="boxInfo"></param>
    public void UpdateBox(Message.BoxInfo boxInfo)
    {
        TimeBoxItem item = null;
        if (boxMap.TryGetValue(boxInfo.id, out item) )
        {
            // A count of zero or less removes the box from both collections; an unknown id is
            // added as new.
            if(boxInfo.count <= 0)
            {
                boxMap.Remove(item.id);
                boxItems.Remove(item);

                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)TimeBoxEventId.RemoveBox, item);
                return;
            }
            
            item.count = boxInfo.count;
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)TimeBoxEventId.UpdateBox, item);
        }
        else
        {
            item = new TimeBoxItem(boxInfo.id, boxInfo.count);
            boxMap.Add(boxInfo.id, item);
            boxItems.Add(item);
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)TimeBoxEventId.AddBox, item);
        }
    }

    public void AddTimeBox(Message.TimeBoxInfo timeBoxInfo)
    {
        boxUnits[timeBoxInfo.holeId - 1].AddBox(timeBoxInfo.id, timeBoxInfo.reminTime);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)TimeBoxEventId.UpdateTimeBox, timeBoxInfo.holeId);
    }

    public void OpenBoxResult(int holeId)
    {        
        boxUnits[holeId-1].Remove();
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)TimeBoxEventId.UpdateTimeBox, holeId);     
    }

    public void StartUpTimer()
    {
        // Runs one tick at once, so units and tips are current before the first one-second wait.
        timerCorId = CoroutineManager.Singleton.startCoroutine(Timer());
        CountDownTimer();      
    }

    public void StopTimer()
    {
        CoroutineManager.Singleton.stopCoroutine(timerCorId);
    }

    /// <summary>
    /// Only one callback is kept; a new call replaces the previous one.
    /// </summary>
    public void AddTimerAction(Action onTimer)
    {
        this.onTimer = onTimer;
    }

    public void RemoveTimerAction()
    {
        this.onTimer = null;
    }

    IEnumerator<WaitForSeconds> Timer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            CountDownTimer();
        }
    }

    private void CountDownTimer()
    {
        bool has = false;
        for (int index = 0; index < BOXUNITCOUNT; index++)
        {
            TimeBoxOpenUnit unit = boxUnits[index];
            // Holes with time left advance. A hole that holds a box with no time left marks a box
            // as ready to open.
            if (unit.boxOpenLeftTime > 0)
            {
                unit.Timer();
            }            
            else if (unit.boxId != 0)
            {
                has = true;
            }
        }

        // The ready tip is only sent while MainCity is the current scene.
        if (SingletonBehaviour<GameManager>.Singleton.CurrentScene.Equals("MainCity"))
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)TimeBoxEventId.TipInMainScreen, has);
        }

        if (onTimer != null)
        {            
            onTimer();
        }        
    } 

    public TimeBoxOpenUnit[] GetTimeBoxOpenUnits()
    {
        return boxUnits;
    }

    public TimeBoxOpenUnit GetTimeBoxOpenUnit(int index)
    {
        if (index >= boxUnits.Length)
            return null;

        return boxUnits[index];
    }

    public List<TimeBoxItem> GetBoxItem()
    {
        return boxItems;
    }
    
    public int GetUnlockLevel(int unit)
    {
        // Returns 0 when no user level grants that many holes.
        if (unlockLevelMap.ContainsKey(unit))
        {
            return unlockLevelMap[unit];
        }        

        return 0;
    }


    /// <summary>
    /// 通过宝箱ID获得宝箱Item
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public TimeBoxItem GetBoxItem(int id)
    {
        TimeBoxItem item = null;
        boxMap.TryGetValue(id, out item);
        return item;
    }

    public override void Destroy()
    {
        // Stops the tick coroutine started in the constructor.
        base.Destroy();
        CoroutineManager.Singleton.stopCoroutine(timerCorId);
    }
}
