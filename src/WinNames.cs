/*
 * String constants that name the game's UI windows, grouped by feature under short labels. Every
 * value matches its field name except WindowLogin, whose value is "WindowLoginScreen", so code
 * that builds a name from text must use that value. Most entries are const, but a few are static
 * string fields, which behave differently at compile time.
 */
using UnityEngine;

/// <summary>
/// Holds only static members. Const values are embedded in callers at compile time, so a changed
/// const reaches code in other assemblies only after that code is rebuilt.
/// </summary>
public class WinNames {

	//windows
	public const string WindowLogin = "WindowLoginScreen";
	public const string WindowRegisterGame = "WindowRegisterGame";
	public const string WindowIDLoginGame = "WindowIDLoginGame";
	public const string WindowChangePassword = "WindowChangePassword";
	public const string WindowServerList = "WindowServerList";
	public const string WindowAllServiceList = "WindowAllServiceList";
	public const string WindowMyServiceList = "WindowMyServiceList";
	public const string WindowCreateCharacter = "WindowCreateCharacter";
	public const string WindowLoading = "WindowLoading";
	public const string WindowMainScrene = "WindowMainScrene";
	public const string WindowPlayerMoneyData = "WindowPlayerMoneyData";
	public const string WindowHelpExplain = "WindowHelpExplain";
	public const string WindowUpTips = "WindowUpTips";
	public const string WindowTipNotifier = "WindowTipNotifier";
	public const string WindowPopup = "WindowPopup";
	public const string WindowRollNotifier = "WindowRollNotifier";
	public const string WindowSkillItemExplain = "WindowSkillItemExplain";
	public const string WindowWait = "WindowWait";
	public const string WindowGetItemListShow = "WindowGetItemListShow";
	public const string WindowInputAction = "WindowInputAction";
	public const string WindowGetHeroSkinShow = "WindowGetHeroSkinShow";
	public const string WindowChildItemExplain = "WindowChildItemExplain";

	public const string WindowBackpack = "WindowBackpack";
	public const string WindowItemSell = "WindowItemSell";

	public const string WindowExchangeStore = "WindowExchangeStore";
	//聊天
	public const string WindowMainChat = "WindowMainChat";
	public const string WindowChatMessageNew = "WindowChatMessageNew";
	public const string WindowChatBiaoqing = "WindowChatBiaoqing";
	//聊天弹窗
	public const string WindowChatHeadPop = "WindowChatHeadPop";
	//商店
	public const string WindowBuyItemOnMall = "WindowBuyItemOnMall";
	public const string WindowBuyHeroOnMall = "WindowBuyHeroOnMall";
	public const string WindowMallStore = "WindowMallStore";
	public const string WindowRmbStore = "WindowRmbStore";

	//朋友
	public const string WindowFriendMain = "WindowFriendMain";
	public const string WindowFriendReqAddList = "WindowFriendReqAddList";

	//window 战斗
	public const string WindowFightInvite = "WindowFightInvite";
	public const string WindowFriendInvite = "WindowFriendInvite";
	public const string WindowTeamFight = "WindowTeamFight";
	public const string WindowReadyScreen = "WindowReadyScreen";
	public const string WindowHeroAttribute = "WindowHeroAttribute";
	/// <summary>
	/// WindowBattleLoading is a separate key from WindowLoading_battle further down, and each
	/// string names its own window.
	/// </summary>
	public const string WindowBattleLoading = "WindowBattleLoading";
	public const string WindowModelSelect = "WindowModelSelect";
	public const string WindowModelSelectRobot = "WindowModelSelectRobot";
	public const string WindowBattling = "WindowBattling";
	public const string WindowDeathPrompts = "WindowDeathPrompts";
	public const string WindowPlayEnd = "WindowPlayEnd";
	public const string WindowJiesuan = "WindowJiesuan";
	public const string WindowJiesuanDetail = "WindowJiesuanDetail";
	public const string WindowJiesuanOutline = "WindowJiesuanOutline";

	//window 玩家信息
	public const string WindowPersonalInfo = "WindowPersonalInfo";
	public const string WindowPlayerInfo = "WindowPlayerInfo";
	//window 录音
	public const string WindowRecordingVoice = "WindowRecordingVoice";

	// window 玩家空间
	public const string WindowPlayerSpace = "WindowPlayerSpace";
	// win 战绩 
	public const string WindowFightRecorded = "WindowFightRecorded";
	// win 常用英雄
	public const string WindowOftenHero = "WindowOftenHero";
	// win 更换头像
	public const string WindowChangeHead = "WindowChangeHead";
	// win 编辑心情
	public const string WindowBuildMood = "WindowBuildMood";
	// win 系统设置
	public const string WindowSystemSetting = "WindowSystemSetting";
	// win 兑换码
	public const string WindowCDKey = "WindowCDKey";

	//window 邮件 
	public const string WindowSingleMailInfo = "WindowSingleMailInfo";
	public const string WindowMailSystem = "WindowMailSystem";

	//win 铭文
	public static string WindowSellRune = "WindowSellRune";
	public const string WindowRuneSys = "WindowRuneSys";
	public const string WindowRuneBag = "WindowRuneBag";
	public const string WindowRuneBuyAndSell = "WindowRuneBuyAndSell";

	//win 任务
	public const string WindowTaskSystem = "WindowTaskSystem";
	public const string WindowGrowupTask = "WindowGrowupTask";
	public const string WindowDailyTask = "WindowDailyTask";
	public const string WindowActivityTask = "WindowActivityTask";

	//win 签到
	public const string WindowSigninToday = "WindowSigninToday";
	public const string WindowNewUserSignin = "WindowNewUserSignin";

	//win 贵宾卡
	public const string WindowVipCard = "WindowVipCard";

	public const string WindowDebug = "WindowDebug";

	public const string WindowGoldStore = "WindowGoldStore";

	//win 查找好友
	public const string WindowFindFriend = "WindowFindFriend";

	//win 宝箱奖励公告
	public const string WindowBoxReward = "WindowBoxReward";

	//loading进度
	public const string WindowLoading_login = "WindowLoading_login";
	/// <summary>
	/// These two keys differ from both WindowLoading and WindowBattleLoading, so choosing one of
	/// them selects a different window name.
	/// </summary>
	public const string WindowLoading_battle = "WindowLoading_battle";

	/// <summary>
	/// WindowPVE and WindowPVEChallenge are static fields too and share WindowSellRune's run-time
	/// behaviour.
	/// </summary>
	public static string WindowPVE = "WindowPVE";
	public static string WindowPVEChallenge = "WindowPVEChallenge";

	/// <summary>
	/// WindowTimeBox is also a static field rather than a const.
	/// </summary>
	public static string WindowTimeBox = "WindowTimeBox";

	public const string WindowJoystick = "WindowJoystick";

	public const string WindowPlayerLevelUp = "WindowPlayerLevelUp";
	/// <summary>
	/// WindowPopoLevelup is a static field while WindowPlayerLevelUp above it is const, so only the
	/// latter can appear as a case label in a switch on window names.
	/// </summary>
	public static string WindowPopoLevelup = "WindowPopoLevelup";


	/// <summary>
	/// WindowJoystickDynamic and WindowJoystick are distinct keys and never compare equal.
	/// </summary>
	public const string WindowJoystickDynamic = "WindowJoystickDynamic";

	public const string WindowGuide = "WindowGuide";
	public const string WindowActivity = "WindowActivity";
}
