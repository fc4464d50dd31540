/*
 * Handles daily and new-player sign-in messages. Request methods send sign, accumulate-reward and
 * new-player reward messages. The handlers registered in initService write each reply into the
 * SigninSystem singleton, then raise events or open windows. resSignInfo and resNewPlayerSignInfo
 * load whole state and open pop-up windows, while the other three handlers update a single entry
 * or reward. After a new-player reward is claimed, the new-user window is closed one second later
 * once getNewsignIsHaveCanGet reports nothing left.
 */
using Data.Beans;
using Message;
using ServerReplyHandler = QFramework.Common.CrossThreadQueue.ServerReplyHandler;

public class SignInService : BaseService<SignInService>
{
	public override void initService ()
	{
		base.initService ();
		// As in the other services, each handler is removed before it is added so that repeated
		// init calls do not stack registrations.
		removeMsgReceiver<ResSignInfo> (new ServerReplyHandler (resSignInfo));
		removeMsgReceiver<ResSign> (new ServerReplyHandler (resSign));
		removeMsgReceiver<ResGetAccumulateReward> (new ServerReplyHandler (resGetAccumulateReward));
		removeMsgReceiver<ResNewPlayerSignInfo> (new ServerReplyHandler (resNewPlayerSignInfo));
		removeMsgReceiver<ResGetNewPlayerReward> (new ServerReplyHandler (resGetNewPlayerReward));

		addMsgReceiver<ResSignInfo> (new ServerReplyHandler (resSignInfo));
		addMsgReceiver<ResSign> (new ServerReplyHandler (resSign));
		addMsgReceiver<ResGetAccumulateReward> (new ServerReplyHandler (resGetAccumulateReward));
		addMsgReceiver<ResNewPlayerSignInfo> (new ServerReplyHandler (resNewPlayerSignInfo));
		addMsgReceiver<ResGetNewPlayerReward> (new ServerReplyHandler (resGetNewPlayerReward));

		SingletonBehaviour<WaitData>.Singleton.AddStartUpWait ((int)ServiceEnum.SignInService);
		SingletonBehaviour<WaitData>.Singleton.AddEndWait ((int)ServiceEnum.CatchFairyService);
	}

	#region 请求消息
	public void reqSign(int type)
	{
		ReqSign req = new ReqSign ();
		req.type = type;
		sendMessage<ReqSign> (req);
	}
	public void reqGetAccumulateReward(int id)
	{
		ReqGetAccumulateReward req = new ReqGetAccumulateReward ();
		req.rewardId = id;
		sendMessage<ReqGetAccumulateReward> (req);
	}

	public void reqGetNewPlayerReward(int id)
	{
		ReqGetNewPlayerReward req = new ReqGetNewPlayerReward ();
		req.id = id;
		sendMessage<ReqGetNewPlayerReward> (req);
	}
	#endregion

	#region 消息响应
	private void resSignInfo(RMessage msg)
	{
		ResSignInfo info = msg.deserialize<ResSignInfo> ();
		SigninSystem.Singleton.curDay = info.curDay;
		// signList holds the reply's own list, so resSign later changes these same objects.
		SigninSystem.Singleton.signList = info.signInfo;
		// curMonth is taken from the first entry that has a sign bean. If no entry has one,
		// curMonth keeps its earlier value.
		foreach(var item in SigninSystem.Singleton.signList)
		{
			var bean = BeanFactory.getSignBean (item.id);
			if (bean != null) {
				SigninSystem.Singleton.curMonth = bean.t_month;
				break;
			}
		}
		// This value is replaced here, and resGetAccumulateReward appends each newly claimed
		// reward id to it.
		SigninSystem.Singleton.curMonthAward = info.rewardId;
		SigninSystem.Singleton.addPopWindow ();
	}

	private void resSign(RMessage msg)
	{
		ResSign res = msg.deserialize<ResSign> ();
		foreach (var item in SingletonTemplate<SigninSystem>.Singleton.signList) {
			// Sets state 1 on the entry whose id equals the signed day. If no entry matches,
			// nothing changes, but the success event still fires.
			if (item.id == res.signDay) {
				item.state = 1;
				break;
			}
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_SIGNIn_SIGNSUCC, null);
	}


	private void resGetAccumulateReward(RMessage msg)
	{
		ResGetAccumulateReward res = msg.deserialize<ResGetAccumulateReward> ();
		//更新数据
		SigninSystem.Singleton.curMonthAward.Add(res.rewardId);
		//发事件
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_SIGNIN_TODAY, res.rewardId);
	}

	private void resNewPlayerSignInfo(RMessage msg)
	{
		ResNewPlayerSignInfo res = msg.deserialize<ResNewPlayerSignInfo> ();

		SigninSystem.Singleton.newuserSignList = res.newSignInfo;
		SigninSystem.Singleton.addNewuserSigninPopWindow (res.curDay);
	}

	private void resGetNewPlayerReward(RMessage msg)
	{
		ResGetNewPlayerReward res = msg.deserialize<ResGetNewPlayerReward> ();

		SigninSystem.Singleton.changeSignState (res.id);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_SIGNIN_NEWUSERCHANGESTATE, res.id);
		// The state change above must run first so this check sees the claimed reward. The window
		// is closed only if it is still open when the one-second delay ends.
		if (!SigninSystem.Singleton.getNewsignIsHaveCanGet ()) {
			CoroutineManager.Singleton.delayedCall (1.0f, () => {
				if (SingletonTemplate<WindowManager>.Singleton.isWindowOpen ("WindowNewUserSignin")) {
					SingletonTemplate<WindowManager>.Singleton.close ("WindowNewUserSignin");
				}
			});
		}


	}
	#endregion
}
