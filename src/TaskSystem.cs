/*
 * Routes server task data to four task collections keyed by main type (1 GrowupTask, 2 DailyTask,
 * 3 ActivityTask, 4 NewUserTask), reports task starts and completions through the TalkingDataMrg
 * singleton, and builds reward lists and jump targets for the task windows. InitTask must run
 * first, because it builds the group task list that the listener for event 101028 walks. Each
 * update or added task is forwarded by its bean's t_mainType and announced with event 200001.
 * TaskDataItem state codes feed sortList, and the Accomplish checks back the red-dot tips.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class TaskSystem : SingletonTemplate<TaskSystem> {

	public const string EXPICON = "expIcon";
	public const string POINTICON = "pointIcon";
	public const string ACTIVITYPOINT = "activityPoint";
	public const string ACTIVITYAWARD = "activityAward";

	/// <summary>
	/// Keys must match the t_mainType values in task beans; GetTask looks slots up by casting
	/// TaskType to int.
	/// </summary>
	private Dictionary<int, ITask> tasks = new Dictionary<int, ITask>();
    /// <summary>
    /// Beans with t_type 1. The list is rebuilt on each InitTask and is null until InitTask first
    /// runs.
    /// </summary>
    private List<Data.Beans.t_taskBean> groupTaskList;

	public TaskSystem()
	{
		tasks.Add(1,new GrowupTask());
		tasks.Add(2,new DailyTask());
		tasks.Add(3,new ActivityTask());
		tasks.Add(4,new NewUserTask());
        // Removed again in Destroy, so the singleton stops receiving the event after teardown.
        SingletonTemplate<GED>.Singleton.ED.addListener(101028, playerLevelUpUpdataGroupTask);
	}
    public override void Destroy()
    {
        base.Destroy();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101028, playerLevelUpUpdataGroupTask);
    }

    public void InitTask(List<Message.TaskInfo> taskInfo)
    {
        groupTaskList = new List<Data.Beans.t_taskBean>();
        foreach (Message.TaskInfo info in taskInfo)
        {
            Data.Beans.t_taskBean taskBean = BeanFactory.getTaskBean(info.taskId);

            // Unknown task ids are skipped silently.
            if (taskBean == null)
                continue;

            // Group tasks are kept so the 101028 listener can report them once the player reaches
            // their open level.
            if (taskBean.t_type == 1)
            {
                groupTaskList.Add(taskBean);                
            }
            onBeginTaskRecordToTalkingData(taskBean);

            // t_mainType must be 1 to 4; any other value throws KeyNotFoundException from the
            // dictionary indexer.
            tasks[taskBean.t_mainType].InitTask(info.taskId, info.percent, info.totalPercent, info.rec);
        }
    }
	
    
	public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        Data.Beans.t_taskBean bean = BeanFactory.getTaskBean(id);
        if (bean == null)
            return;

		tasks[bean.t_mainType].UpdateTask(id, progress, allPro, rec);
        
        // Completion means progress has reached the total, e.g. 5 of 5; the reward may still be
        // unclaimed.
        if (progress == allPro)
        {
            onCompletedTaskRecordToTalkingData(bean);
        }

        // Raised after every update, finished or not, with the task id as data.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(200001, id);
    }

    public void AddTask(Message.TaskInfo taskInfo)
    {
        Data.Beans.t_taskBean bean = BeanFactory.getTaskBean(taskInfo.taskId);
        if (bean == null)
            return;

        // Unlike InitTask, a task added here is not put into groupTaskList and is not reported as
        // started.
        tasks[bean.t_mainType].InitTask(taskInfo.taskId, taskInfo.percent, taskInfo.totalPercent, taskInfo.rec);

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(200001, bean.t_id);
    }

    private void playerLevelUpUpdataGroupTask(BaseEvent e)
    {
        // Uses equality rather than <=, so each group task is reported only at the exact level
        // where it opens; lower ones were already reported in InitTask.
        foreach (Data.Beans.t_taskBean bean in groupTaskList)
        {
            if (bean.t_open_level == SingletonTemplate<PlayerInfo>.Singleton.level)
            {
                SingletonTemplate<TalkingDataMrg>.Singleton.onBeginMission(bean.t_id, 0);
            }
        }
    }

    private void onBeginTaskRecordToTalkingData(Data.Beans.t_taskBean bean)
    {
        // Group tasks (t_type 1) are reported as begun only once the player level reaches
        // t_open_level; other types are reported at once.
        if (bean.t_type == 1)
        {
            if (bean.t_open_level <= SingletonTemplate<PlayerInfo>.Singleton.level)
            {
                SingletonTemplate<TalkingDataMrg>.Singleton.onBeginMission(bean.t_id, 0);
            }
        }
        else
        {
            SingletonTemplate<TalkingDataMrg>.Singleton.onBeginMission(bean.t_id, 0);
        }
        
    }

    private void onCompletedTaskRecordToTalkingData(Data.Beans.t_taskBean bean)
    {
        // Same level gate as the begin report, so a group task above the player's level gets no
        // completion record.
        if (bean.t_type == 1)
        {
            if (bean.t_open_level <= SingletonTemplate<PlayerInfo>.Singleton.level)
            {
                SingletonTemplate<TalkingDataMrg>.Singleton.onCompleted(bean.t_id, 0);
            }
        }
        else
        {
            SingletonTemplate<TalkingDataMrg>.Singleton.onCompleted(bean.t_id, 0);
        }
    }

	/// <summary>
	/// Returns default(T), null for a class, when the slot is missing or holds a different task
	/// class.
	/// </summary>
	public T GetTask<T>(TaskType type) where T : ITask
	{
		if(!tasks.ContainsKey((int)type))
			return default(T);

		ITask iTask = tasks[(int)type];
		
		if(iTask is T)
			return (T)iTask;
		else
			return default(T);
	}

	public List<TaskAwardData> getTaskAward(int taskId)
	{
		List<TaskAwardData> dataList = new List<TaskAwardData>();
		Data.Beans.t_taskBean taskBean = BeanFactory.getTaskBean(taskId);

		// Entries look like "1001_2;1002_5": split on ';' and then '_' into item id and count,
		// giving (1001, 2) and (1002, 5).
		if(!taskBean.t_award_item.isNullOrEmpty())
		{
			string array = taskBean.t_award_item;
			string[] itemStrArr = array.split(';');
			foreach(string itemStr in itemStrArr)
			{
				string[] itemArr = itemStr.split('_');

				// Each entry needs two integer parts; int.Parse throws on anything else.
				TaskAwardData itemData = new TaskAwardData(TaskAwardData.TaskAwardType.Item, int.Parse(itemArr[0]), int.Parse(itemArr[1]));
				
				dataList.Add(itemData);
			}
		}
			

		// Money uses t_award_money_type as its id, while point and exp rewards carry id -1. The
		// list order is items, money, point, exp.
		if(taskBean.t_award_money != 0)
		{
			int id = taskBean.t_award_money_type;
			int num = taskBean.t_award_money;

			TaskAwardData moneyData = new TaskAwardData(TaskAwardData.TaskAwardType.Money, id, num);
			
			dataList.Add(moneyData);
		}

		if(taskBean.t_award_point != 0)
		{
			int num = taskBean.t_award_point;
			
			TaskAwardData pointData = new TaskAwardData(TaskAwardData.TaskAwardType.Point, -1, num);
			
			dataList.Add(pointData);
		}

		if(taskBean.t_award_exp != 0)
		{
			int num = taskBean.t_award_exp;
			
			TaskAwardData expData = new TaskAwardData(TaskAwardData.TaskAwardType.Exp, -1, num);

			dataList.Add(expData);
		}

		return dataList;
	}

	public void jumpScene(int type)
	{
		// Shared by several cases; case 14 fills it later, inside the mall callback.
		Hashtable hash = new Hashtable();
		// Codes 0, 4, 9, 12, 13, 15 and any unlisted value do nothing.
		switch(type)
		{
		case 0:
			break;
		case 1:
			SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
			break;
		case 2:
			SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Random);
			break;
		case 3:
			SingletonTemplate<WindowManager>.Singleton.open("WindowModelSelect", WindowModelSelect.Type.PVP, UILayout.Center, UILayer.Popup);
			break;
		case 4:
			break;
		case 5:
			hash.Add("ui", WinNames.WindowPVE);
			SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene",
			                                                                    GameManager.GameState.UIScene, hash);
			break;
		case 6:
			hash.Add("ui", "WindowHeroAttribute");
			SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene",
			                                                                    GameManager.GameState.UIScene, hash);
			break;
		case 7:
			// No reload when the backpack window is already showing, so a jump made from that
			// window does nothing.
			if(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowBackpack"))
				break;
			hash.Add("ui", "WindowBackpack");
			SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene",
			                                                                    GameManager.GameState.UIScene, hash);
			break;
		case 8:
			hash.Add("ui", "WindowRuneSys");
			SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
			break;
		case 9:
			break;
		case 10:
			if(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowFriendMain"))
				break;
			hash.Add("ui", "WindowFriendMain");
			SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene",
			                                                                    GameManager.GameState.UIScene, hash);
			break;
		case 11:
			if(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowMailSystem"))
				break;
			SingletonTemplate<WindowManager>.Singleton.open("WindowMailSystem", null, 
			                                                UILayout.Center, UILayer.Popup);
			break;
		case 12:
			break;
		case 13:
			break;
		case 14:
			// The store scene loads only after reqOpenMall calls back, and the open-window check
			// is made at that moment.
			SingletonTemplate<MallStoreService>.Singleton.reqOpenMall( 0, () =>
			                                                      {
				if(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowMallStore"))
					return;
				hash.Add("ui", "WindowMallStore");
				hash.Add("param", MallCellIsBuyOrSend.Buy);
				SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene",GameManager.GameState.UIScene, hash);
			});
			break;
		case 15:
			break;
		case 16:
			if(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowVipCard"))
				break;
			SingletonTemplate<WindowManager>.Singleton.open("WindowVipCard", null, 
			                                                UILayout.Center, UILayer.Popup);
			break;
		}
	}

	public bool getGrowupIsAccomplish()
	{
		GrowupTask task = GetTask<GrowupTask>(TaskType.Growup);
		foreach(TaskDataItem data in task.getAllGrowupTask().Values)
		{
			// allProgress != 0 keeps tasks with no target (0 of 0) from lighting the tip. True
			// means at least one task is finished but unclaimed.
			if(data.progress == data.allProgress && !data.isRec && data.allProgress !=0)
			{
				return true;
			}
		}
		return false;
	}

	public bool getDailyIsAccomplish()
	{
		DailyTask task = GetTask<DailyTask>(TaskType.Daily);
		foreach(TaskDataItem data in task.GetDailyTask().Values)
		{
			if(data.progress == data.allProgress && !data.isRec && data.allProgress !=0)
			{
				return true;
			}
		}
		return false;
	}

	public bool getActivityIsAccomplish()
	{
		ActivityTask task = GetTask<ActivityTask>(TaskType.Activity);
		foreach(TaskDataItem data in task.getActivityTask().Values)
		{
			if(data.progress == data.allProgress && !data.isRec && data.allProgress !=0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Orders by getTaskState ascending: claimable (0), then in progress (1), then claimed (2).
	/// </summary>
	public int sortList(TaskDataItem data1, TaskDataItem data2)
	{
		if(data1.getTaskState() < data2.getTaskState())
			return -1;
		if(data1.getTaskState() == data2.getTaskState())
			return 0;
		else
			return 1;
	}

}

/// <summary>
/// Progress snapshot for one task; Init and UpdateTask both overwrite all three values with the
/// server's numbers.
/// </summary>
public class TaskDataItem
{
	public Data.Beans.t_taskBean bean;
    public int progress;
	public int allProgress;
	public bool isRec;

	public TaskDataItem(Data.Beans.t_taskBean bean, int progress, int allPro, bool isRec)
	{
        this.progress = progress;
		this.bean = bean;
		this.isRec = isRec;
        allProgress = allPro;
	}

	public void Init(int pro, int allPro, bool isRec)
	{
        progress = pro;
		allProgress = allPro;
		this.isRec = isRec;
	}

	public void UpdateTask(int p, int allPro, bool isRec)
	{
        progress = p;
		allProgress = allPro;
		this.isRec = isRec;
	}

	/// <summary>
	/// Progress 3 of 5 gives 1, 5 of 5 unclaimed gives 0, and any claimed task with equal progress
	/// gives 2.
	/// </summary>
	public int getTaskState()
	{
        if (progress != allProgress)
			return 1;
        if (progress == allProgress && !isRec)
			return 0;
		if (isRec)
			return 2;

		return 3;
	}
}

/// <summary>
/// One reward line made of type, id and amount; the id is -1 for point and exp.
/// </summary>
public class TaskAwardData
{
	public enum TaskAwardType
	{
		Money,
		Item,
		Point,
		Exp
	}
	public int id;
	public int num;
	public TaskAwardType type;
	public TaskAwardData(TaskAwardType type, int id, int num)
	{
		this.type = type;
		this.id = id;
		this.num = num;
	}
}
