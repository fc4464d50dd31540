/*
 * Handles login and character creation, the ping round trip, server time, player level, buffs, and
 * hero and decoration grants. Most replies are deserialized and then either published through
 * XProperty fields for observers or passed to the PlayerInfo, WaitData and PublicWindowManager
 * singletons. Grants open the hero-or-skin window with the extra time gained. Ping works as a
 * pair: reqGameDelayPing stores the send time and resGameDelayPing subtracts it.
 */
using UnityEngine;
using Message;
using Data;
using Data.Beans;

public class LoginService : BaseService<LoginService>
{
	public XProperty<ResNotify> obs_resNotify;
	public XProperty<ResPlayerInfo> obs_resPlayerInfo;
	public XProperty<ResCreateFail> obs_resCreateFail;
	//milliseconds
	private long startTimeTick;
	/// <summary>
	/// Latest measured round trip in milliseconds, starting at 0.
	/// </summary>
	public XProperty<int> pingMs;
	public XProperty<ResAddDecorate> decorateRes;
	public XProperty<HeroInfo> addHeroRes;

	public LoginService()
	{
		obs_resPlayerInfo = new XProperty<ResPlayerInfo>();
		obs_resCreateFail = new XProperty<ResCreateFail>();
		pingMs = new XProperty<int>(0);
		decorateRes = new XProperty<ResAddDecorate>();
		addHeroRes = new XProperty<HeroInfo>();
	}

	public override void initService()
	{
		base.initService();

		// Each receiver is removed first so repeated initService calls do not stack handlers.
		this.removeMsgReceiver<ResGameDelayPing>(resGameDelayPing);
		this.addMsgReceiver<ResGameDelayPing>(resGameDelayPing);

		this.removeMsgReceiver<ResSendServerTime>(resSendServierTime);
		this.addMsgReceiver<ResSendServerTime>(resSendServierTime);

		this.removeMsgReceiver<ResPlayerInfo>(resPlayerInfo);
		this.addMsgReceiver<ResPlayerInfo>(resPlayerInfo);

		this.removeMsgReceiver<ResCreateFail>(resCreateFail);
		this.addMsgReceiver<ResCreateFail>(resCreateFail);

		this.removeMsgReceiver<ResSendHeroList>(resSendHeroList);
		this.addMsgReceiver<ResSendHeroList>(resSendHeroList);

		this.removeMsgReceiver<ResAddDecorate>(resAddDecorate);
		this.addMsgReceiver<ResAddDecorate>(resAddDecorate);

		this.removeMsgReceiver<ResAddHero>(resAddHero);
		this.addMsgReceiver<ResAddHero>(resAddHero);

		this.removeMsgReceiver<ResBuffRemainTime>(resBuffRemainTime);
		this.addMsgReceiver<ResBuffRemainTime>(resBuffRemainTime);

		this.removeMsgReceiver<ResUpdateUserLevel>(resUpdateUserLevel);
		this.addMsgReceiver<ResUpdateUserLevel>(resUpdateUserLevel);

		// Registers these ids with WaitData as startup waits, and the next three as end waits.
		SingletonBehaviour<WaitData>.Singleton.AddStartUpWait(100201);
		SingletonBehaviour<WaitData>.Singleton.AddStartUpWait(100202);


		SingletonBehaviour<WaitData>.Singleton.AddEndWait(100103);
		SingletonBehaviour<WaitData>.Singleton.AddEndWait(100102);

		SingletonBehaviour<WaitData>.Singleton.AddEndWait(100101);
	}

	private void resAddHero(RMessage rMsg)
	{
		ResAddHero res = rMsg.deserialize<ResAddHero>();
		t_heroBean heroBean = BeanFactory.getHeroBean(res.hero.heroId);
		int time = 0;
		// An owned hero opens the window with time -1. A hero that is not owned and has time left
		// shows only the gained time. With no time left, no window opens.
		if (res.hero.own)
		{
			SingletonTemplate<PublicWindowManager>.Singleton.openGetHeroOrSkinShow(res.hero.heroId, HeroSkinShow.Hero, -1);
		}
		else if (res.hero.reminTime > 0)
		{
			PlayerHeroData pHeroData = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroInfo(res.hero.heroId);
			if (pHeroData != null)
			{
				// Example: 3600 held and 7200 received shows 3600. With nothing held, the full
				// 7200 shows. A negative held value leaves 0.
				if (pHeroData.reminTime == 0)
				{
					time = res.hero.reminTime;
				}
				else if (pHeroData.reminTime > 0)
				{
					time = res.hero.reminTime - pHeroData.reminTime;
				}
			}
			else
			{
				time = res.hero.reminTime;
			}
			SingletonTemplate<PublicWindowManager>.Singleton.openGetHeroOrSkinShow(res.hero.heroId, HeroSkinShow.Hero, time);
		}
		// Observers are notified for every grant, including those that opened no window.
		addHeroRes.setProperty(res.hero);
	}

	private void resSendHeroList(RMessage rMsg)
	{
		ResSendHeroList res = rMsg.deserialize<ResSendHeroList>();

		SingletonTemplate<PlayerInfo>.Singleton.playerHero.Init(res);
	}

	private void resNotify(RMessage rMsg)
	{
		ResNotify res = rMsg.deserialize<ResNotify>();
		obs_resNotify.setProperty(res);
	}

	private void resPlayerInfo(RMessage rMsg)
	{
		ResPlayerInfo res = rMsg.deserialize<ResPlayerInfo>();
		obs_resPlayerInfo.setProperty(res);
	}

	private void resCreateFail(RMessage rMsg)
	{
		ResCreateFail res = rMsg.deserialize<ResCreateFail>();
		obs_resCreateFail.setProperty(res);
	}

	private void resGameDelayPing(RMessage msg)
	{
		ResGameDelayPing res = msg.deserialize<ResGameDelayPing>();
		long time = TimeUtils.currentMilliseconds();
		//milliseconds
		time -= startTimeTick;
		// The whole elapsed round trip in milliseconds is published.
		pingMs.setProperty((int)time);
	}

	private void resAddDecorate(RMessage rMsg)
	{
		ResAddDecorate res = rMsg.deserialize<ResAddDecorate>();

		HeroDataBase hData = null;
		HeroSkinShow show = HeroSkinShow.Def;
		// Shifts res.type by the gap between DecorateType.Skin and HeroSkinShow.Skin, so a type
		// that is n steps after DecorateType.Skin selects the case n steps after
		// HeroSkinShow.Skin. A value matching no case leaves show as Def and hData null.
		switch (res.type - (int)DecorateType.Skin + (int)HeroSkinShow.Skin)
		{
			case (int)HeroSkinShow.Skin:
				show = HeroSkinShow.Skin;
				PlayerHero playerHeros = SingletonTemplate<PlayerInfo>.Singleton.playerHero;

				if (playerHeros != null)
				{
					hData = playerHeros.GetDecorateData<HeroSkinInfo>(res.decorate.id);
				}
				break;
			case (int)HeroSkinShow.Wing:
				show = HeroSkinShow.Wing;
				hData = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<WingData>(res.decorate.id);
				break;
			case (int)HeroSkinShow.Decorate:
				show = HeroSkinShow.Decorate;
				hData = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<DecorateData>(res.decorate.id);
				break;
		}

		// Decoration data is read before decorateRes is set, so the shown time is the gain over
		// what the player held before.
		SingletonTemplate<PublicWindowManager>.Singleton.openGetHeroOrSkinShow(res.decorate.id, show, getDecorateTime(hData, res.decorate.reminTime));
		decorateRes.setProperty(res);
	}

	//计算得出时间奖励差
	private int getDecorateTime(HeroDataBase baseData, int time)
	{
		// With no held data the full time is the gain. Example: 500 held and 800 received gives
		// 300.
		if (baseData == null)
			return time;
		return time - baseData.reminTime;
	}

	private void resUpdateUserLevel(RMessage msg)
	{
		ResUpdateUserLevel res = msg.deserialize<ResUpdateUserLevel>();
		// The old level is compared before setPlayerLevel overwrites it. Swapping these calls
		// would stop level-up data from ever being set.
		if (SingletonTemplate<PlayerInfo>.Singleton.level != res.level)
		{
			SingletonTemplate<PlayerLevelUpData>.Singleton.SetData(res.level);
		}
		SingletonTemplate<PlayerInfo>.Singleton.setPlayerLevel(res.level);
	}

	private void resSendServierTime(RMessage msg)
	{
		ResSendServerTime res = msg.deserialize<ResSendServerTime>();
		// Stores the server's clock in milliseconds on TimeUtils.
		TimeUtils.curServiceMilliSeconds = res.serverTime;
	}

	private void resBuffRemainTime(RMessage msg)
	{
		ResBuffRemainTime res = msg.deserialize<ResBuffRemainTime>();
		// Each buff entry sets its remaining double time by type.
		foreach (BuffRemainTime buff in res.buff)
		{
			SingletonTemplate<PlayerInfo>.Singleton.setDoubleTime(buff.type, buff.remainTime);
		}
	}

	//请请求登录
	public void reqLogin(string userId, string token)
	{
		ReqLogin reqLogin = new ReqLogin();
		reqLogin.userId = userId;
		reqLogin.token = token;
		this.sendMessage(reqLogin);
	}

	//请求创建角色
	public void reqCreate(string name, string userId)
	{
		ReqCreate reqCreate = new ReqCreate();
		reqCreate.name = name;
		reqCreate.userId = userId;

		this.sendMessage(reqCreate);
	}

	public void reqGameDelayPing()
	{
		ReqGameDelayPing req = new ReqGameDelayPing();
		// The start time is taken just after sending, and resGameDelayPing measures the reply
		// against it.
		this.sendMessage(req);
		//millisecond
		startTimeTick = TimeUtils.currentMilliseconds();
	}

	public void reqDecorateHero(int heroId, int type, int decorateId)
	{
		// The request's skinId field carries the decoration id for every type.
		ReqDecorateHero req = new ReqDecorateHero()
		{
			heroId = heroId,
			skinId = decorateId,
			type = type
		};

		this.sendMessage(req);
	}
}
