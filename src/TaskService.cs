/*
 * Forwards server task messages to TaskSystem: the full list initializes it, later messages add
 * one task or update progress, and reqOpenAward sends an award request for a task id.
 */
using Data;
using Message;
using UnityEngine;

public class TaskService : BaseService<TaskService>
{
	public XProperty<int> grouwpLevel;

	public TaskService()
	{
		// grouwpLevel starts at 1, and nothing in this class changes it.
		grouwpLevel = new XProperty<int>(1);
	}

	public override void initService()
	{
		base.initService();
		this.removeMsgReceiver<ResAllTaskInfo>(resAllTaskInfo);
		this.addMsgReceiver<ResAllTaskInfo>(resAllTaskInfo);
		this.removeMsgReceiver<ResUpdateTaskInfo>(resUpdateTaskInfo);
		this.addMsgReceiver<ResUpdateTaskInfo>(resUpdateTaskInfo);
		this.removeMsgReceiver<ResAddTaskInfo>(resAddTaskInfo);
		this.addMsgReceiver<ResAddTaskInfo>(resAddTaskInfo);
	}

	public override void clear(BaseEvent evt)
	{
		base.clear(evt);
	}

	private void resAllTaskInfo(RMessage rMsg)
	{
		ResAllTaskInfo resAllTaskInfo = rMsg.deserialize<ResAllTaskInfo>();
		SingletonTemplate<TaskSystem>.Singleton.InitTask(resAllTaskInfo.tasks);
	}

	private void resUpdateTaskInfo(RMessage rMsg)
	{
		ResUpdateTaskInfo resUpdateTaskInfo = rMsg.deserialize<ResUpdateTaskInfo>();
		SingletonTemplate<TaskSystem>.Singleton.UpdateTask(resUpdateTaskInfo.taskId, resUpdateTaskInfo.percent, resUpdateTaskInfo.totalPercent, resUpdateTaskInfo.rec);
		// Event 101065 fires only when percent equals totalPercent and rec is true. It fires after
		// TaskSystem has been updated, so listeners read the new state.
		if (resUpdateTaskInfo.percent == resUpdateTaskInfo.totalPercent && resUpdateTaskInfo.rec)
		{
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101065, resUpdateTaskInfo.taskId);
		}
	}

	private void resAddTaskInfo(RMessage rMsg)
	{
		ResAddTaskInfo resAddTaskInfo = rMsg.deserialize<ResAddTaskInfo>();
		SingletonTemplate<TaskSystem>.Singleton.AddTask(resAddTaskInfo.task);
	}

	public void reqOpenAward(int taskId)
	{
		ReqOpenAward reqOpenAward = new ReqOpenAward();
		reqOpenAward.taskId = taskId;
		sendMessage(reqOpenAward);
	}
}
