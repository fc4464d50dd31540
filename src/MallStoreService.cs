/*
 * Holds the client's copy of the mall and exchange shop stock. resMallSoldItems empties all six
 * item lists, then sorts each incoming item by shopId and by the main type of its config bean.
 * Shop 0 items go into the hero, skin, ornament or item list, and shop 1 items go into the
 * exchange hero or skin list. It then runs the callback stored by reqOpenMall. resUpdateMallItem
 * later patches or removes one entry, finds its list through the two index lookups, and dispatches
 * the buy-success event for that shop.
 */
using System.Collections.Generic;
using Message;
using ServerReplyHandler = QFramework.Common.CrossThreadQueue.ServerReplyHandler;

public class MallStoreService:BaseService<MallStoreService>
{
	public List<MallItemInfo> mallItemList;

	public XProperty<int> subTagIndex = new XProperty<int> (0);

	#region 商城模块
	//英雄
	public List<MallItemInfo> heroList = new List<MallItemInfo>();
	//皮肤
	public List<MallItemInfo> skinList = new List<MallItemInfo>();
	//饰品
	public List<MallItemInfo> ornaList = new List<MallItemInfo>();
	//物品
	public List<MallItemInfo> itemList = new List<MallItemInfo>();
	#endregion



	//兑换
	public List<MallItemInfo> exChagHeroList = new List<MallItemInfo>();
	public List<MallItemInfo> exChagSkinList = new List<MallItemInfo>();
	//打开皮肤奖励弹框
	public XProperty<int> skinId;

	public long toRoleId;


	public override void initService ()
	{
		base.initService ();
		removeMsgReceiver<ResMallSoldItems> (new ServerReplyHandler (resMallSoldItems));
		removeMsgReceiver<ResUpdateMallItem> (new ServerReplyHandler (resUpdateMallItem));

		addMsgReceiver<ResMallSoldItems> (new ServerReplyHandler (resMallSoldItems));
		addMsgReceiver<ResUpdateMallItem> (new ServerReplyHandler (resUpdateMallItem));
	}

	#region 消息接收
	private void resMallSoldItems(RMessage msg)
	{
		// All six lists are cleared before parsing, so a reply that carries only one shop also
		// empties the other shop's lists.
		clearAllList ();
		ResMallSoldItems res = msg.deserialize<ResMallSoldItems> ();
		foreach(var item in res.mallInfoList)
		{
			if (item.shopId == 0) {
				foreach(var it in item.itemInfo)
				{
					var bean = BeanFactory.getMallBean (it.itemId);
					// Items without a mall bean are skipped. Main type 5 and unknown types are
					// skipped as well, so none of these appear in any list.
					if (bean == null) {
						continue;
					}
					switch(bean.t_main_type)
					{
						case 1:
							heroList.Add (it);
							break;
						case 2:
							skinList.Add (it);
							break;
						case 3:
							ornaList.Add (it);
							break;
						case 4:
							itemList.Add (it);
							break;
						case 5:
							break;
						default:
							break;
					}
				}
			} else if (item.shopId == 1) {
				foreach (var it in item.itemInfo) {
					var bean = BeanFactory.getExchangBean (it.itemId);
					if (bean == null) {
						continue;
					}
					switch (bean.t_main_type) {
					case 1:
						exChagHeroList.Add (it);
						break;
					case 2:
						exChagSkinList.Add (it);
						break;
					default:
						break;
					}
				}
			}

		}
		// Runs the action that reqOpenMall stored, once all lists are filled.
		executeCallback<ReqOpenMall> ();
	}

	private void resUpdateMallItem(RMessage msg)
	{
		ResUpdateMallItem res = msg.deserialize<ResUpdateMallItem> ();

		if (res.shopId == 0) {
			var bea = BeanFactory.getMallBean (res.itemId);
			List<MallItemInfo> list = getMallItemListByIndex (bea.t_main_type);
			// The loop scans from the end. A delete removes the last matching entry and stops. An
			// update sets surplus on every match, for example changing 3 to the reply's 2.
			for (int i = list.Count - 1; i >= 0; i--) {
				if (list [i].itemId == res.itemId) {
					if (res.isDelete) {
						list.Remove (list [i]);
						break;
					}
					list [i].surplus = res.surplus;
				
				}
			}
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MALL_BUYSUCCESS_ITEM, null);
		} else if (res.shopId == 1) {
			var bea = BeanFactory.getExchangBean (res.itemId);
			// For exchange types other than 1 and 2 this returns a fresh empty list, so nothing is
			// changed. The mall lookup above returns null in the same case instead.
			List<MallItemInfo> list = getExStoreItemListByIndex (bea.t_main_type);
			for (int i = list.Count - 1; i >= 0; i--) {
				if (list [i].itemId == res.itemId) {
					if (res.isDelete) {
						list.Remove (list [i]);
						break;
					}
					list [i].surplus = res.surplus;

				}
			}
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_EXCHANGE_BUYSUCCESS_ITEM, null);
		}
	}
	#endregion

	#region 功能函数
	//请求购买物品
	public void reqBuyMallItem(int shopType,int itemId,int type = 0,int count = 1)
	{
		ReqBuyMallItem req = new ReqBuyMallItem ();
		req.itemId = itemId;
		req.priceType = type;
		req.shopId = shopType;
		req.count = count;
		sendMessage<ReqBuyMallItem> (req);
	}

	//请求打开商城
	public void reqOpenMall(int shopType,System.Action action)
	{
		ReqOpenMall req = new ReqOpenMall ();
		req.shopId = shopType;
		this.sendMessage<ReqOpenMall> (req);
		// The action is stored under the ReqOpenMall type and runs from resMallSoldItems when the
		// stock reply is handled.
		addCallback<ReqOpenMall> (action);
	}

	//得到商品列表
	public List<MallItemInfo> getMallItemListByIndex(int index)
	{
		switch(index)
		{
		case 1:
			return heroList;
		case 2:
			return skinList;
		case 3:
			return ornaList;
		case 4:
			return itemList;
		default:
			return null;
		}
	}

	//获得商品列表
	public List<MallItemInfo> getExStoreItemListByIndex(int index)
	{
		switch (index) {
		case 1:
			return exChagHeroList;
		case 2:
			return exChagSkinList;
		default:
			return new List<MallItemInfo> ();
		}
	}

	/// <summary>
	/// Searches only itemList (main type 4). It returns 0 both when nothing is left and when the
	/// item is absent.
	/// </summary>
	public int getItemLimitCount(int itemId)
	{
		foreach(var item in itemList)
		{
			if (item.itemId == itemId) {
				return item.surplus;
			}
		}
		return 0;
	}

	//商城清除所有列表的信息
	private void clearAllList()
	{
		heroList.Clear ();
		skinList.Clear ();
		ornaList.Clear ();
		itemList.Clear ();
		exChagSkinList.Clear ();
		exChagHeroList.Clear ();
	}
	#endregion
}
