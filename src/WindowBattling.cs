/*
 * In-battle HUD window. cacheComponents builds the skill-option and score sub-panels. addListeners
 * binds them to FightService and MapService properties and to global events. onShow reads the
 * window parameter, starts the opening voice and begins a once-per-second countdown on
 * txtTimeOver. When the battle result arrives, MapBattleInfo opens the result window and sets
 * isOverFight, which makes codingCountDown report the fight's length to analytics in buckets.
 * removeListeners unhooks the events and clears the score property, and clearComponents cancels
 * the pending countdown call.
 */
using System.Collections;
using Data;
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.UI;

/*战斗中界面*/
public class WindowBattling : BaseUIWindow
{
	UIBattlingOpt battlingOpt;
	UIBattlingScore scoreSetting;
	int gameCountdown;//倒计时
	Text txtTimeOver;
	ReqFightType battleType;
	/// <summary>
	/// playBGM reads the "BGM" key from this table once the start voice finishes.
	/// </summary>
	Hashtable data;
	public GameObject timeEffect;
	/// <summary>
	/// Observable flag bound to codingCountDown; it is set true when the result info arrives.
	/// </summary>
	XProperty<bool> isOverFight;
	private int gameAllTime;
	private int tdFightType;

	protected override void cacheComponents()
	{
		base.cacheComponents();
		txtTimeOver = getComponent<Text>("txtTimeOver");

		UIInterface uiInstance = getComponent<UIInterface>("ins_opt");
		battlingOpt = new UIBattlingOpt(uiInstance, this);
		battlingOpt.Init(null);

		UIInterface uiScore = getComponent<UIInterface>("ins_Score");
		scoreSetting = new UIBattlingScore(uiScore);
		isOverFight = new XProperty<bool>(false);

	}

	protected override void clearComponents()
	{
		base.clearComponents();
		// Cancels the delayed Countdown call keyed by txtTimeOver. Countdown reschedules itself
		// every second, so without this the chain would continue.
		CoroutineManager.Singleton.RemoveSingleAutoDelayedCall(txtTimeOver);
		battlingOpt = null;
		scoreSetting = null;
		txtTimeOver = null;
		isOverFight = null;
	}

	protected override void onShow()
	{
		base.onShow();
		if (mWinParam != null)
		{
			data = mWinParam as Hashtable;
		}

		// matchId is cast straight to the fight type, which later picks the settings window mode
		// in openGamingSetting.
		battleType = (ReqFightType)BattingData.matchId;
		playStatrVoice();
		SetInfo();
	}

	protected override void addListeners()
	{
		base.addListeners();
		bindProperty(SingletonTemplate<FightService>.Singleton.popNum, popNumShow, false);
		bindProperty(SingletonTemplate<FightService>.Singleton.scoreData, ScoreData, true);
		bindProperty(SingletonTemplate<FightService>.Singleton.mapBattleInfo, MapBattleInfo, false);
		bindProperty(SingletonTemplate<MapService>.Singleton.obs_resGameOverRemainTime, GameOverRemainTime, true);
		// battlingOpt is dereferenced here, so it must already have been created in
		// cacheComponents.
		bindProperty(SingletonTemplate<FightService>.Singleton.battleItemInfo, battlingOpt.refushItemNum, false);
		bindProperty(isOverFight, codingCountDown, true);
		addButtonListener("btnSeting", openGamingSetting, true);
		addListener();
	}

	protected override void removeListeners()
	{
		base.removeListeners();
		RemoveListener();
	}

	private void popNumShow(int number)
	{
		battlingOpt.popNumShow(number);
	}

	private void GameOverRemainTime(ResGameOverRemainTime res)
	{
		if (res == null)
			return;

		// The server's remaining time overwrites the local countdown. Type 1 additionally shows
		// the extra-time effect.
		gameCountdown = res.remainTime;
		if (res.type == 1)
			//显示时间增加动画
			SetAddTimeEffect();
	}

	/// <summary>
	/// 数据刷新
	/// </summary>
	private void ScoreData(ResUpdateBattleInfo res)
	{
        if (BattingData.MacthBean == null)
            return;

		if (res == null)
			return;
        // Matches whose bean id is 9 or 10 skip score panel updates.
        if (BattingData.MacthBean.id == 9 || BattingData.MacthBean.id == 10)
            return;
        scoreSetting.SetInfo(res);
	}

	/// <summary> 战斗结算界面信息下发 </summary>
	private void MapBattleInfo(ResMapBattleInfo res)
	{
		// Stored for codingCountDown, which setProperty(true) triggers on the next line.
		tdFightType = getFightType((ReqFightType)res.type);
		isOverFight.setProperty(true);
		WindowManager.Singleton.open("WindowPlayEnd", res, UILayout.Center, UILayer.Popup);

		// Only challenge results report challenge completion or failure, keyed by challengeId.
		if ((ReqFightType)res.type == ReqFightType.Challenge)
		{
            if (res.isWin)
            {
                SingletonTemplate<TalkingDataMrg>.Singleton.onCompleted(res.challengeId, 1);
                SingletonTemplate<TalkingDataMrg>.Singleton.codingFightEvent(TalkingDataMrg.ChallengeType.End, res.challengeId);
            }
			else
				SingletonTemplate<TalkingDataMrg>.Singleton.onFailed(res.challengeId, 1, string.Empty);
        }
    }

	private void SetInfo()
	{
		// Records the countdown at show time, so codingCountDown can compute elapsed seconds as
		// gameAllTime minus gameCountdown.
		gameAllTime = gameCountdown;
		Countdown();
		setText("txtTip", BattingData.MacthBean.desc);
	}

	#region Method
	//倒计时
	private void Countdown()
	{
		// Decrements first, then clamps at zero, and reschedules itself after 1 s. Example: a
		// start value of 60 shows 59 at once and 58 a second later, then stays at 0 once it gets
		// there.
		gameCountdown--;
		if (gameCountdown < 0) gameCountdown = 0;

		txtTimeOver.text = gameCountdown.ToString();
		CoroutineManager.Singleton.SingleAutoDelayedCall(1f, Countdown, txtTimeOver);
	}

	private void codingCountDown(bool isOver)
	{
		if (!isOver)
			return;

		// Elapsed seconds are reported as the upper edge of their bucket. Example: 45 s falls in
		// 30–59 and is sent as 60, and under 10 s is sent as 10. 240 s or more sends nothing.
		int allTime = gameAllTime - gameCountdown;
		if (allTime < 10)
			SingletonTemplate<TalkingDataMrg>.Singleton.codingFightTime(tdFightType, 2, 10);
		else if (allTime >= 10 && allTime < 30)
			SingletonTemplate<TalkingDataMrg>.Singleton.codingFightTime(tdFightType, 2, 30);
		else if (allTime >= 30 && allTime < 60)
			SingletonTemplate<TalkingDataMrg>.Singleton.codingFightTime(tdFightType, 2, 60);
		else if (allTime >= 60 && allTime < 90)
			SingletonTemplate<TalkingDataMrg>.Singleton.codingFightTime(tdFightType, 2, 90);
		else if (allTime >= 90 && allTime < 120)
			SingletonTemplate<TalkingDataMrg>.Singleton.codingFightTime(tdFightType, 2, 120);
		else if (allTime >= 120 && allTime < 150)
			SingletonTemplate<TalkingDataMrg>.Singleton.codingFightTime(tdFightType, 2, 150);
		else if (allTime >= 150 && allTime < 180)
			SingletonTemplate<TalkingDataMrg>.Singleton.codingFightTime(tdFightType, 2, 180);
		else if (allTime >= 180 && allTime < 240)
			SingletonTemplate<TalkingDataMrg>.Singleton.codingFightTime(tdFightType, 2, 240);
	}

	/// <summary>
	/// Analytics fight code: Solo 1, Team 3, ChaosFight 4, any other type 0.
	/// </summary>
	private int getFightType(ReqFightType type)
	{
		if (type == ReqFightType.Solo)
			return 1;
		if (type == ReqFightType.Team)
			return 3;
		if (type == ReqFightType.ChaosFight)
			return 4;
		return 0;
	}

	private void HideOpt(BaseEvent v)
	{
		// The event payload is unboxed to bool, so any other payload type throws
		// InvalidCastException.
		bool isHide = (bool)v.Data;
		battlingOpt.Hide(isHide);
	}

	private void playStatrVoice()
	{
		SingletonBehaviour<AudioManager>.Singleton.stopBgmVoice();
		SingletonBehaviour<AudioManager>.Singleton.playVoice(2010, false, null, null, playBGM);
	}

	private void playBGM()
	{
		int bgm = data.HashToInt("BGM");
		SingletonBehaviour<AudioManager>.Singleton.playBgmVoice(bgm);
	}

	//设置ping
	private void SetPing(BaseEvent v)
	{
		int ping = (int)v.Data;
		setText("txt_ping", "ping:" + ping);
	}

	private void openGamingSetting()
	{
		SystemSetWindow temp;
		// Robot and challenge matches open the settings in Robot mode, and every other type uses
		// Fight mode. The window opens only if it is not already open, so repeated taps do
		// nothing.
		if (battleType == ReqFightType.SoloRobot ||
			battleType == ReqFightType.TeamRobot ||
			battleType == ReqFightType.ChaosFightRobot ||
			battleType == ReqFightType.Challenge)
		{
			temp = SystemSetWindow.Robot;
		}
		else
		{
			temp = SystemSetWindow.Fight;
		}
		if (!WindowManager.Singleton.isWindowOpen("WindowSystemSetting"))
		{
			WindowManager.Singleton.open("WindowSystemSetting", temp, UILayout.Center, UILayer.Popup);
		}
	}

	private void SetAddTimeEffect()
	{
		// The effect is created only while timeEffect is null, so later extra-time notices keep
		// the first one. It is parented under the countdown text.
		if (timeEffect != null) return;
		timeEffect = Res.Singleton.InstantiateModel("extra_time_effect");
		timeEffect.transform.setParentReset(txtTimeOver.transform, true);
	}
	#endregion

	#region EventListener
	private void addListener()
	{
		// RemoveListener must use the same ids and method delegates for removal to find these
		// handlers.
		GED.Singleton.ED.addListener(101073, HideOpt);
		GED.Singleton.ED.addListener(101077, SetPing);
		GED.Singleton.ED.addListener(101024, battlingOpt.setSkillCDAndState);
		GED.Singleton.ED.addListener(101026, battlingOpt.setSkillMpState);
	}

	private void RemoveListener()
	{
		GED.Singleton.ED.removeListener(101073, HideOpt);
		GED.Singleton.ED.removeListener(101077, SetPing);
		GED.Singleton.ED.removeListener(101024, battlingOpt.setSkillCDAndState);
		GED.Singleton.ED.removeListener(101026, battlingOpt.setSkillMpState);
		// Clears the score property as well, so old scores do not carry into the next show.
		SingletonTemplate<FightService>.Singleton.scoreData.clearProperty();
	}
	#endregion
}
