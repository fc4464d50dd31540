/*
 * Keeps the player's VIP cards as a list of CardInfo with their remaining days and reward-claimed
 * flag. It sends buy and reward requests, applies the replies to the list, and raises event 101069
 * after each of the three replies along with a reply-specific event.
 */
using Data;
using Data.Beans;
using Message;
using System.Collections.Generic;
using UnityEngine;

public class CardService : BaseService<CardService>
{
	public List<CardInfo> cardList;
	public CardService()
	{
		cardList = new List<CardInfo>();
	}

	public override void initService()
	{
		base.initService();
		this.removeMsgReceiver<ResCardInfo>(resCardInfo);
		this.addMsgReceiver<ResCardInfo>(resCardInfo);

		this.removeMsgReceiver<ResGetReward>(resGetReward);
		this.addMsgReceiver<ResGetReward>(resGetReward);

		this.removeMsgReceiver<ResBuyCard>(resBuyCard);
		this.addMsgReceiver<ResBuyCard>(resBuyCard);
	}

	public void reqCardInfo(int type)
	{
		// Sends a ReqGetReward for the card type. The reply is handled by resGetReward, which
		// marks that card claimed.
		ReqGetReward req = new ReqGetReward();
		req.type = type;
		this.sendMessage(req);
	}

	public void reqBuyCard(int type)
	{
		ReqBuyCard req = new ReqBuyCard();
		req.type = type;
		this.sendMessage(req);
	}

	private void resCardInfo(RMessage msg)
	{
		ResCardInfo res = msg.deserialize<ResCardInfo>();
		// The whole list is replaced by the server's copy, not merged.
		cardList.Clear();
		foreach (CardInfo info in res.cardInfo)
		{
			cardList.Add(info);
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101066);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101069);
	}

	private void resGetReward(RMessage msg)
	{
		ResGetReward res = msg.deserialize<ResGetReward>();
		// Only the first card of that type is marked. If none matches, the events still fire.
		foreach (CardInfo info in cardList)
		{
			if (info.type == res.type)
			{
				info.get = true;
				break;
			}
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101067, res.type);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101069);

	}

	private void resBuyCard(RMessage msg)
	{
		ResBuyCard res = msg.deserialize<ResBuyCard>();
		t_cardBean bean = BeanFactory.getVipCardBean(res.type);
		int addDay = bean.t_day;
		foreach (CardInfo info in cardList)
		{
			if (info.type == res.type)
			{
				// Days are added from the card config, not taken from the reply. Example: 10 days
				// left plus t_day 30 gives 40. A type not in the list is not added.
				info.day += addDay;
				break;
			}
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101068, res.type);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101069);
	}

	public int getPlayerIsHaveVipCardByType(int type)
	{
		// Returns the first matching card's remaining days, or 0 when the player has no card of
		// that type.
		foreach (CardInfo info in cardList)
		{
			if (info.type == type)
				return info.day;
		}
		return 0;
	}

	public bool getPlayerIsGetVipCardAwardByType(int type)
	{
		foreach (CardInfo info in cardList)
		{
			if (info.type == type)
				return info.get;
		}
		return false;
	}

	public bool getPlayerIsCanGetVipCardAward()
	{
		// An empty list returns false.
		foreach (CardInfo info in cardList)
		{
			//有年卡或者月卡还没领取
			if (info.day != 0 && !info.get)
				return true;
		}
		return false;
	}
}
