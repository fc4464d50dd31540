/*
 * Shows a match loading screen. On show it clones one row per map role from two templates,
 * splitting roles by camp, and keys each row by roleId. Progress updates from MapService's bound
 * property find the row and set its target value, and the row's coroutine animates toward that
 * target. Clearing the window closes every row, which stops its coroutine.
 */
using Data.Beans;
using Message;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowBattleLoading : BaseUIWindow
{
	/// <summary>
	/// Keyed by roleId; Dictionary.Add throws if MapRoles holds the same roleId twice.
	/// </summary>
	private Dictionary<long, WindowBattleLoadingItem> items;

	private UIInterface ins_selfPlayerItem;

	private UIInterface ins_otherPlayerItem;

	protected override void cacheComponents()
	{
		base.cacheComponents();
		ins_selfPlayerItem = getComponent<UIInterface>("ins_selfPlayerItem");
		ins_otherPlayerItem = getComponent<UIInterface>("ins_otherPlayerItem");
		items = new Dictionary<long, WindowBattleLoadingItem>();
	}

	protected override void clearComponents()
	{
		base.clearComponents();
		ins_selfPlayerItem = null;
		ins_otherPlayerItem = null;
		foreach (KeyValuePair<long, WindowBattleLoadingItem> item in items)
		{
			item.Value.Close();
		}
		items = null;
	}

	protected override void addListeners()
	{
		base.addListeners();
		bindProperty(SingletonTemplate<MapService>.Singleton.obs_resLoadMapState, resLoadMapState, false);
	}

	protected override void onShow()
	{
		base.onShow();
		SetInfo();
	}

	public override void onClose()
	{
		base.onClose();
	}

	private void SetInfo()
	{
		setText("txt_mapName", SingletonBehaviourTemp<MapLoder>.Singleton.mapName);
		setText("txt_type", BattingData.MacthBean.name);
		List<MapRole> mapRoles = SingletonBehaviourTemp<MapLoder>.Singleton.MapRoles;
		// num holds the local player's camp. If the player is not among MapRoles it stays 0, so
		// roles in camp 0 land on the self side.
		int num = 0;
		long roleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
		foreach (MapRole item in mapRoles)
		{
			if (item.roleId == roleId)
			{
				num = item.camp;
				// The local player's row is created first, so it comes before teammates under the
				// self template's parent.
				CreateItem(item, ins_selfPlayerItem);
				break;
			}
		}
		foreach (MapRole item2 in mapRoles)
		{
			if (num == item2.camp)
			{
				if (item2.roleId != roleId)
				{
					CreateItem(item2, ins_selfPlayerItem);
				}
			}
			else
			{
				CreateItem(item2, ins_otherPlayerItem);
			}
		}
	}

	private void CreateItem(MapRole role, UIInterface ins)
	{
		// Each clone goes under the template's parent with its local transform reset, then it is
		// activated and registered by roleId.
		UIInterface uIInterface = UnityEngine.Object.Instantiate(ins);
		uIInterface.transform.SetParent(ins.transform.parent);
		uIInterface.transform.localPosition = Vector3.zero;
		uIInterface.transform.localEulerAngles = Vector3.zero;
		uIInterface.transform.localScale = Vector3.one;
		uIInterface.gameObject.SetActive(true);
		WindowBattleLoadingItem windowBattleLoadingItem = new WindowBattleLoadingItem(uIInterface);
		windowBattleLoadingItem.Init(role);
		items.Add(role.roleId, windowBattleLoadingItem);
	}

	private void resLoadMapState(ResLoadMapState res)
	{
		WindowBattleLoadingItem value = null;
		items.TryGetValue(res.roleID, out value);
		// Updates for roles that have no row are ignored.
		if (!(value == null))
		{
			value.SetProgress(res.amount);
		}
	}
}
public class WindowBattleLoadingItem : UIInterfaceItem
{
	private int cur;

	private Text txt_progress;

	private long corId;

	public WindowBattleLoadingItem(UIInterface ins)
		: base(ins)
	{
		txt_progress = getComponent<Text>("txt_progress");
	}

	public override void Init(object param)
	{
		base.Init(param);
		MapRole mapRole = param as MapRole;
		setText("txt_playerName", mapRole.name);
		txt_progress.text = "0%";
		corId = CoroutineManager.Singleton.startCoroutine(SetValue());
		setText("txt_level", "LV." + mapRole.level);
		t_heroBean heroBean = BeanFactory.getHeroBean(mapRole.heroId);
		if (!(heroBean == null))
		{
			setImage("img_head", heroBean.t_avatar);
		}
	}

	public void SetProgress(int p)
	{
		cur = p;
	}

	/// <summary>
	/// Each frame, the shown value advances by 2 while it is below cur and otherwise waits; for
	/// example, cur = 40 takes 20 frames to show 40%. Reaching 100 ends the coroutine with 100%
	/// shown.
	/// </summary>
	private IEnumerator SetValue()
	{
		UGUISilder com_progress = getComponent<UGUISilder>("com_progress");
		int temp = 0;
		while (true)
		{
			if (cur <= temp)
			{
				yield return null;
				continue;
			}
			temp += 2;
			if (temp >= 100)
			{
				break;
			}
			txt_progress.text = temp + "%";
			com_progress.Value = (float)temp / 100f;
			yield return null;
		}
		txt_progress.text = "100%";
		com_progress.Value = 1f;
	}

	public void Close()
	{
		// Stops the animation by the id stored in Init, so Init must run before Close.
		CoroutineManager.Singleton.stopCoroutine(corId);
		txt_progress = null;
	}
}
