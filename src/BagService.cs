/*
 * Mirrors the player's bag on the client from server messages and answers item queries for the UI.
 * Each grid is a BagItem in mDicBagList, keyed by grid id and carrying a model id and a count. The
 * full bag list fills the map, add and remove messages keep it current, and each change is
 * announced through the GED event dispatcher. getItemNum caches its per-model result in
 * mItemNumDic, and every handler that adds or removes a grid drops that model's entry. clear
 * empties both maps.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;
using Data;
using Data.Beans;

public class BagService : BaseService<BagService>
{
	public XProperty<long> gridID;
	/// <summary>
	/// Keyed by grid id (BagItem.id), so one model can appear under several keys when it fills more
	/// than one grid.
	/// </summary>
	public Dictionary<long, BagItem> mDicBagList;
	/// <summary>
	/// This holds one BagItem per model id, and only for a model that sits in a single grid.
	/// </summary>
	public Dictionary<int, BagItem> mItemNumDic;

	public BagService()
	{
		gridID = new XProperty<long>(0);
		mDicBagList = new Dictionary<long, BagItem>();
		mItemNumDic = new Dictionary<int, BagItem>();
	}

	public override void initService()
	{
		base.initService();

		// Each receiver is removed before it is added, so running initService again leaves one
		// registration per message rather than two.
		this.removeMsgReceiver<ResBagAllInfo>(resBagAllInfo);
		this.removeMsgReceiver<ResUpdateMoney>(resUpdateMoney);
		this.removeMsgReceiver<ResAddItem>(resAddItem);
		this.removeMsgReceiver<ResRemoveItem>(resRemoveItem);
		this.removeMsgReceiver<ResItemInvalid>(resItemInvalid);
		this.removeMsgReceiver<ResBagAddItemShow>(resBagAddItemShow);

		this.addMsgReceiver<ResBagAllInfo>(resBagAllInfo);
		this.addMsgReceiver<ResUpdateMoney>(resUpdateMoney);
		this.addMsgReceiver<ResAddItem>(resAddItem);
		this.addMsgReceiver<ResRemoveItem>(resRemoveItem);
		this.addMsgReceiver<ResItemInvalid>(resItemInvalid);
		this.addMsgReceiver<ResBagAddItemShow>(resBagAddItemShow);

	}

	public override void clear(BaseEvent evt)
	{
		base.clear(evt);
		// Both maps are emptied together, so getItemNum cannot return a cached BagItem for a grid
		// that is gone.
		mDicBagList.Clear();
		mItemNumDic.Clear();
	}

	//通知服务器使用物品
	public void reqUseItem(long gridID, int count)
	{
		// The gridID parameter hides the field of the same name, and the request carries the
		// parameter.
		ReqUseItem req = new ReqUseItem();
		req.id = gridID;
		req.count = count;
		this.sendMessage(req);
	}

	//通知服务器卖该物品
	public void reqSellItem(long gridID, int count)
	{
		ReqSellItem req = new ReqSellItem();
		req.id = gridID;
		req.count = count;
		this.sendMessage(req);

		// The sell sound plays as soon as the request is sent, before any reply arrives.
		SingletonBehaviour<AudioManager>.Singleton.playVoice(2056, false);
	}

	private void resBagAllInfo(RMessage msg)
	{
		ResBagAllInfo res = msg.deserialize<ResBagAllInfo>();
		foreach (BagItem item in res.items)
		{
			// Dictionary.Add throws on a grid id that is already present, so the full list has to
			// arrive in a bag that is empty or holds none of these ids.
			mDicBagList.Add(item.id, item);
		}
	}

	private void resUpdateMoney(RMessage msg)
	{
		ResUpdateMoney res = msg.deserialize<ResUpdateMoney>();
		SingletonTemplate<PlayerInfo>.Singleton.setPlayerGolds(res.gold, res.diamond, res.rmb, res.mwsp);
	}

	private void resAddItem(RMessage msg)
	{
		ResAddItem res = msg.deserialize<ResAddItem>();

		// A new grid triggers 101037 and 101038. An existing grid gets its count replaced with the
		// server's total, not increased, and triggers 101039. The indexer throws if that grid id
		// is unknown.
		if (res.isNew)
		{
			BagItem item = new BagItem();
			item.id = res.id;
			item.modelId = res.modelId;
			item.count = res.count;

			// A new item is not put into mItemNumDic, and the model's cache entry is dropped so
			// getItemNum scans again.
			mDicBagList.Add(res.id, item);
			mItemNumDic.Remove(res.modelId);
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101037);
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101038, res);
		}
		else
		{
			mDicBagList[res.id].count = res.count;
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101039, res);
		}
	}

	private void resRemoveItem(RMessage msg)
	{
		ResRemoveItem res = msg.deserialize<ResRemoveItem>();
		BagItem item = null;
		if (!mDicBagList.TryGetValue(res.id, out item))
			return;
		mDicBagList.Remove(res.id);
		// An unknown grid id returns early with no event. Otherwise the grid's model entry is
		// dropped from the cache so getItemNum counts again.
		mItemNumDic.Remove(item.modelId);

		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101037);

	}

	private void resItemInvalid(RMessage msg)
	{
		ResItemInvalid res = msg.deserialize<ResItemInvalid>();
		// Throws KeyNotFoundException if the grid id is not in the bag.
		mDicBagList[res.id].invalid = true;
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101040, res.id);
	}

	private void resBagAddItemShow(RMessage msg)
	{
		ResBagAddItemShow res = msg.deserialize<ResBagAddItemShow>();

		// The gift list is cleared before the empty check, so an empty message still empties it
		// but opens no window and sends no 101041.
		SingletonTemplate<PublicWindowManager>.Singleton.giftList.Clear();
		if (res.items.Count == 0) return;
		foreach (ResBagAddItemShow.ShowItem info in res.items)
		{
			SingletonTemplate<PublicWindowManager>.Singleton.giftList.Add(info);
		}

		// Type 0 opens the gift list window and type 1 opens the box reward. Any other type fills
		// the list and sends the event without opening a window.
		switch (res.type)
		{
			case 0:
				SingletonTemplate<PublicWindowManager>.Singleton.openGiftItemListShow();
				break;
			case 1:
				SingletonTemplate<PublicWindowManager>.Singleton.openBoxReward();
				break;
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101041);
	}

	public int getItemNum(int itemID)
	{
		BagItem item;
		// Example: model 5 in one grid of count 3 returns 3 and caches that BagItem. Later hits
		// read its live count, which resAddItem's count updates change in place. In two grids of 3
		// and 4 it returns 7 and stays uncached.
		if (mItemNumDic.TryGetValue(itemID, out item))
		{
			return item.count;
		}

		// On a cache miss the counts of all grids holding this model are summed, and the item is
		// cached only when a single grid holds it; zero is returned when no grid holds it.
		int total = 0;
		int grids = 0;
		foreach (var kv in mDicBagList)
		{
			if (kv.Value.modelId == itemID)
			{
				item = kv.Value;
				total += item.count;
				grids++;
			}
		}
		if (item == null)
			return 0;
		if (grids == 1)
			mItemNumDic.Add(itemID, item);
		return total;
	}

	public bool getItemInvalid(int gridID)
	{
		// The int grid id widens to the long key. A missing grid throws.
		return mDicBagList[gridID].invalid;
	}

	public List<BagItem> getFightItem()
	{
		// Looks up the item config for every grid and keeps those whose type is FIGHT, in
		// dictionary enumeration order.
		List<BagItem> items = new List<BagItem>();
		foreach (var item in mDicBagList)
		{
			BagItem bItem = item.Value;
			t_itemBean itemInfo = BeanFactory.getItemBean(bItem.modelId);
			if (itemInfo.t_type == (int)Data.Item.ItemsType.FIGHT)
			{
				items.Add(bItem);
			}
		}
		return items;
	}

	public Dictionary<int, BagItem> getHeroProbation()
	{
		Dictionary<int, BagItem> retDict = new Dictionary<int, BagItem>();
		foreach (var item in mDicBagList)
		{
			BagItem bItem = item.Value;
			t_itemBean itemInfo = BeanFactory.getItemBean(bItem.modelId);
			if (itemInfo.t_type == (int)Data.Item.ItemsType.HERO_TEST)
			{
				// The result is keyed by the config's t_params1. When several grids share that
				// value, the first one enumerated is kept and later ones are skipped.
				if (!retDict.ContainsKey(itemInfo.t_params1))
					retDict.Add(itemInfo.t_params1, bItem);
			}
		}
		return retDict;
	}

	public Dictionary<int, BagItem> getSkinProbation()
	{
		Dictionary<int, BagItem> retDict = new Dictionary<int, BagItem>();
		foreach (var item in mDicBagList)
		{
			BagItem bItem = item.Value;
			t_itemBean itemInfo = BeanFactory.getItemBean(bItem.modelId);
			// Same first-wins rule on t_params1, for SKIN_TEST items.
			if (itemInfo.t_type == (int)Data.Item.ItemsType.SKIN_TEST)
			{
				if (!retDict.ContainsKey(itemInfo.t_params1))
					retDict.Add(itemInfo.t_params1, bItem);
			}
		}
		return retDict;
	}

	public Dictionary<int, BagItem> getPopProbation()
	{
		Dictionary<int, BagItem> retDict = new Dictionary<int, BagItem>();
		foreach (var item in mDicBagList)
		{
			BagItem bItem = item.Value;
			t_itemBean itemInfo = BeanFactory.getItemBean(bItem.modelId);
			// Same first-wins rule on t_params1, for DECORATE_TEST items.
			if (itemInfo.t_type == (int)Data.Item.ItemsType.DECORATE_TEST)
			{
				if (!retDict.ContainsKey(itemInfo.t_params1))
					retDict.Add(itemInfo.t_params1, bItem);
			}
		}
		return retDict;
	}

	public Dictionary<int, BagItem> getWingProbation()
	{
		Dictionary<int, BagItem> retDict = new Dictionary<int, BagItem>();
		foreach (var item in mDicBagList)
		{
			BagItem bItem = item.Value;
			t_itemBean itemInfo = BeanFactory.getItemBean(bItem.modelId);
			// Same first-wins rule on t_params1, for WING_TEST items.
			if (itemInfo.t_type == (int)Data.Item.ItemsType.WING_TEST)
			{
				if (!retDict.ContainsKey(itemInfo.t_params1))
					retDict.Add(itemInfo.t_params1, bItem);
			}
		}
		return retDict;
	}

	public Dictionary<int, BagItem> getDressProbation()
	{
		Dictionary<int, BagItem> retDict = new Dictionary<int, BagItem>();
		foreach (var item in mDicBagList)
		{
			BagItem bItem = item.Value;
			t_itemBean itemInfo = BeanFactory.getItemBean(bItem.modelId);
			// Same first-wins rule on t_params1, for BODY_TEST items.
			if (itemInfo.t_type == (int)Data.Item.ItemsType.BODY_TEST)
			{
				if (!retDict.ContainsKey(itemInfo.t_params1))
					retDict.Add(itemInfo.t_params1, bItem);
			}
		}
		return retDict;
	}
}
