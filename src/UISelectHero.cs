/*
 * Drives a hero-and-skin picker inside a ready screen. Init looks up the widgets, wires the
 * buttons and two XProperty selection channels, and builds the hero list from owned heroes plus
 * trial (probation) items in the bag. Clicking a cell runs SelectHeroCallback or
 * SelectSkinCallback, which update the current selection and pass the hero id and skin id to the
 * window through ChangeHeroModel. Clicking a trial cell only offers to use the item instead.
 * OnHeroChange later turns the matching trial cell into an owned one and selects it. The skin list
 * reads curSelectHero, so a hero must be selected before the skin view opens.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using Message;
using Data.Beans;

public class UISelectHero
{
	/// <summary>
	/// Handed to every hero cell; a cell setting it runs SelectHeroCallback.
	/// </summary>
	private XProperty<CellHeroListItem> onSelectHero;

	private XProperty<CellSkinListItem> onSelectSkin;

	/// <summary>
	/// Owned hero cells keyed by heroId; SelectHero only searches here, so trial heroes cannot be
	/// preselected.
	/// </summary>
	private Dictionary<int, SampleCell> heroMapItem;

	/// <summary>
	/// Trial hero cells keyed by the hero bean's t_id, so OnHeroChange can find the cell once that
	/// hero is owned.
	/// </summary>
	private Dictionary<int, SampleCell> heroProbationMapItem;

	/// <summary>
	/// Stays null until the skin list is first built, which is why OnHeroChange checks it before
	/// skin lookups.
	/// </summary>
	private Dictionary<int, SampleCell> skinProbationMapItem = null;

	private Button btn_return;

	private Button btn_skin;

	private GameObject obj_heroList;
	private GameObject cel_hero;

	private GameObject obj_heroSkin;
	private GameObject cel_skin;

	private WindowReadyScreen window;


	private CellHeroListItem curSelectHero = null;

	/// <summary>
	/// The highlighted skin cell, while curSelectSkin is the skin data sent to the window; they can
	/// differ after a hero switch until the skin list is rebuilt.
	/// </summary>
	private CellSkinListItem curSelectSkinItem = null;

	private HeroSkinInfo curSelectSkin = null;

	private Text txt_desc;



	/// <summary>
	/// InitListeners must run before CreatorHeroList, because the hero cells receive onSelectHero
	/// and it is only created there.
	/// </summary>
	public void Init (UIInterface ins, WindowReadyScreen window)
	{
		this.window = window;
		obj_heroList = ins.getComponent ("obj_heroList").gameObject;
		cel_hero = ins.getComponent ("cel_hero").gameObject;

		obj_heroSkin = ins.getComponent ("obj_heroSkin").gameObject;
		cel_skin = ins.getComponent ("cel_skin").gameObject;

		btn_return = ins.getComponent<Button> ("btn_return");
		btn_skin = ins.getComponent<Button> ("btn_skin");
		txt_desc = ins.getComponent<Text> ("txt_desc");

		InitListeners ();
		CreatorHeroList ();

		txt_desc.text = "英雄";
	}

	private void InitListeners ()
	{
		// Clearing first keeps repeated Init calls from stacking duplicate click handlers.
		btn_return.onClick.RemoveAllListeners ();
		btn_skin.onClick.RemoveAllListeners ();
		btn_return.onClick.AddListener (ClickReturnHero);
		btn_skin.onClick.AddListener (ClickHeroSkin);

		onSelectHero = new XProperty<CellHeroListItem> ();
		onSelectHero.addListener (SelectHeroCallback);

		onSelectSkin = new XProperty<CellSkinListItem> ();
		onSelectSkin.addListener (SelectSkinCallback);

	}


	/// <summary>
	/// Only toggles visibility; the built skin list is kept, so reopening the skin view can skip a
	/// rebuild.
	/// </summary>
	private void ClickReturnHero ()
	{
		txt_desc.text = "英雄";
		obj_heroSkin.SetActive (false);
		obj_heroList.SetActive (true);
		btn_return.gameObject.SetActive (false);
		btn_skin.gameObject.SetActive (true);
	}

	/// <summary>
	/// Builds the skin list when the view opens, using curSelectHero.
	/// </summary>
	private void ClickHeroSkin ()
	{
		txt_desc.text = "皮肤";
		obj_heroSkin.SetActive (true);
		obj_heroList.SetActive (false);
		btn_return.gameObject.SetActive (true);
		btn_skin.gameObject.SetActive (false);

		CreatorHeroSkinList ();
	}
		
	/// <summary>
	/// 生成人物列表
	/// </summary>
	private void CreatorHeroList ()
	{
		// Both maps are replaced on each call, so cells from an earlier build are no longer
		// reachable through them.
		heroMapItem = new Dictionary<int, SampleCell> ();
		heroProbationMapItem = new Dictionary<int, SampleCell> ();
		List<SampleCell> tmp = new List<SampleCell> ();
		List<PlayerHeroData> list = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroList ();

		List<ReadyCellHeroData> cellList = new List<ReadyCellHeroData> ();

		Dictionary<int,PlayerHeroData> tmpMap = SingletonTemplate<PlayerInfo>.Singleton.playerHero.heroDatas;
		Dictionary<int, BagItem> probations = SingletonTemplate<BagService>.Singleton.getHeroProbation ();

		foreach (PlayerHeroData tmpData in list) {
			ReadyCellHeroData data = new ReadyCellHeroData () {
				heroData = tmpData,
				bean = tmpData.heroBean
			};
			cellList.Add (data);
		}
		//试用英雄
		foreach (KeyValuePair<int, BagItem> v in probations) {
			//无
			if (tmpMap.ContainsKey (v.Key)) {
				continue;
			}
			t_heroBean bean = BeanFactory.getHeroBean (v.Key);
			if (bean == null) {
				Logger.err ("英雄Id错误:" + v.Key);
				continue;
			}

			ReadyCellHeroData tmp1 = new ReadyCellHeroData () {
				isProbation = true,
				itemId = v.Value.id,
				bean = bean,
				probationId = v.Value.modelId
			};
			cellList.Add (tmp1);
		}

		foreach (ReadyCellHeroData item in cellList) {
			SampleCell cell = SampleCell.create<CellHeroListItem> (
				                 cel_hero, window, null, item, onSelectHero);
			tmp.Add (cell);
			// Dictionary.Add throws on a duplicate key, so each heroId and each trial t_id may
			// occur only once.
			if (!item.isProbation) {
				heroMapItem.Add (item.heroData.heroId, cell);
			} else {
				heroProbationMapItem.Add (item.bean.t_id, cell);
			}
		}

		SampleVerticalContainer container = GameObjectExtension.getComponent<SampleVerticalContainer> (obj_heroList);
		container.setDatas (tmp);
		container.display ();
	}

	private void SelectHeroCallback (CellHeroListItem item)
	{
		// A trial click only opens the confirm popup and leaves the current selection unchanged.
		if (item.readyCellHeroData.isProbation) {
			UseProbation (item.readyCellHeroData.probationId, item.readyCellHeroData.itemId);
			return;
		}

		if (curSelectHero != null) {
			//如果一样就不执行下面操作
			if (curSelectHero.Equals (item)) {
				return;
			}
			curSelectHero.CancelSelect ();
		}

		ReadyCellHeroData data = item.readyCellHeroData;

		curSelectHero = item;
		curSelectHero.Selected ();

		// A new hero starts with its own current skin, discarding any skin chosen for the previous
		// hero.
		curSelectSkin = data.heroData.curSkin;

		ChangeHeroModel ();

	}

	/// <summary>
	/// 生成生成英雄皮肤列表
	/// </summary>
	private void CreatorHeroSkinList ()
	{

		// No rebuild when the highlighted skin already matches curSelectSkin; after switching
		// heroes curSelectSkin changes, so the list is rebuilt.
		if (curSelectSkinItem != null) {
			if (curSelectSkin.Equals (curSelectSkinItem.readyCellSkinData.skinData)) {
				//如果一样 就不重新生成了
				return;
			}
		}

		skinProbationMapItem = new Dictionary<int, SampleCell> ();


		List<HeroSkinInfo> list = curSelectHero.readyCellHeroData.heroData.GetSkinList ();

		List<ReadyCellSkinData> cellList = new List<ReadyCellSkinData> ();

		Dictionary<int,HeroSkinInfo> tmpMap = curSelectHero.readyCellHeroData.heroData.heroSkins;

		Dictionary<int, BagItem> probations = SingletonTemplate<BagService>.Singleton.getSkinProbation ();


		foreach (HeroSkinInfo tmpData in list) {
			ReadyCellSkinData data = new ReadyCellSkinData () {
				skinData = tmpData,
				bean = tmpData.skinBean
			};
			cellList.Add (data);
		}
		//试用皮肤
		foreach (KeyValuePair<int, BagItem> v in probations) {
			//无
			if (tmpMap.ContainsKey (v.Key)) {
				continue;
			}
			t_skinBean bean = BeanFactory.getSkinBean (v.Key);
			if (bean == null) {
				Logger.err ("英雄Id错误:" + v.Key);
				continue;
			}
			//不是这个英雄的 不处理
			if (bean.t_heroId != curSelectHero.readyCellHeroData.heroData.heroId) {
				continue;
			}
			ReadyCellSkinData tmp = new ReadyCellSkinData () {
				isProbation = true,
				itemId = v.Value.id,
				bean = bean,
				probationId = v.Value.modelId
			};
			cellList.Add (tmp);
		}

		List<SampleCell> sampleCells = new List<SampleCell> ();

		SampleCell curCell = null;

		foreach (ReadyCellSkinData item in cellList) {
			SampleCell cell = SampleCell.create<CellSkinListItem> (
				                 cel_skin, window, null, item, onSelectSkin);
			if (!item.isProbation) {
				// Only an owned skin equal to curSelectSkin is marked for highlighting; trial
				// skins are indexed by t_id for OnHeroChange.
				if (item.skinData.Equals (curSelectSkin)) {
					curCell = cell;
				}
			} else {
				skinProbationMapItem.Add (item.bean.t_id, cell);
			}
			sampleCells.Add (cell);
		}

		SampleVerticalContainer container = GameObjectExtension.getComponent<SampleVerticalContainer> (obj_heroSkin);
		container.setDatas (sampleCells);
		container.display ();
		// If no owned skin matched, curSelectSkinItem keeps its previous value.
		if (curCell != null) {
			curSelectSkinItem = curCell.GetCellUI<CellSkinListItem> ();
			curSelectSkinItem.Selected ();
			container.goToIndex (curCell);
		}
	}


	/// <summary>
	/// Mirrors SelectHeroCallback: trial cells prompt, reselecting the highlighted cell does
	/// nothing, otherwise the highlight moves and the model updates.
	/// </summary>
	private void SelectSkinCallback (CellSkinListItem item)
	{
		if (item.readyCellSkinData.isProbation) {
			UseProbation (item.readyCellSkinData.probationId, item.readyCellSkinData.itemId);
			return;
		}
		if (curSelectSkinItem != null) {
			//如果一样就不执行下面操作
			if (curSelectSkinItem.Equals (item)) {
				return;
			}
			curSelectSkinItem.CancelSelect ();
		}

		curSelectSkinItem = item;
		curSelectSkinItem.Selected ();

		curSelectSkin = item.readyCellSkinData.skinData;

		ChangeHeroModel ();
	}


	/// <summary>
	/// Needs curSelectHero and curSelectSkin both set.
	/// </summary>
	private void ChangeHeroModel ()
	{
		ReadyCellHeroData heroData = curSelectHero.readyCellHeroData;
		window.SetSelfSelectHero (heroData.heroData.heroId, curSelectSkin.heroSkinId); 
	}


	/// <summary>
	/// Preselects from outside without notifying the window and without cancelling an existing
	/// highlight. For example, SelectHero(101, 5) highlights hero 101's owned cell, scrolls to it
	/// and sets curSelectSkin to its skin 5; an unknown or trial-only heroId is ignored.
	/// </summary>
	public void SelectHero (int heroId, int skinId)
	{
		SampleCell cell = null;
		if (!heroMapItem.TryGetValue (heroId, out cell)) {
			return;
		}
		CellHeroListItem item = cell.GetCellUI<CellHeroListItem> ();
		item.Selected ();
		curSelectHero = item;
		GameObjectExtension.getComponent<SampleVerticalContainer> (obj_heroList).goToIndex (cell);
		ReadyCellHeroData heroData = curSelectHero.readyCellHeroData;

		curSelectSkin = heroData.heroData.GetSkinInfo (skinId);
	}

	/// <summary>
	/// 使用道具试用
	/// </summary>
	/// <param name="probationId">英雄或者皮肤Id</param>
	/// <param name="id">物品Id.</param>
	private void UseProbation (int probationId, long id)
	{
		// probationId is looked up as an item bean; if none is found, no popup is shown.
		t_itemBean bean = BeanFactory.getItemBean (probationId);
		if (bean == null) {
			return;
		}
		UnityEngine.Events.UnityAction callback = () => {
			// Runs only if the player confirms, requesting one use of the bag item with this id.
			SingletonTemplate<BagService>.Singleton.reqUseItem (id, 1);
		};
		string str = "是否使用" + bean.t_name + "?";
		SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow (str, callback, null, "确定", "取消", "提示");
	}

	/// <summary>
	/// hash carries "id" and "type". A matching trial cell is changed in place to owned data and
	/// redrawn, then selected. Selection now takes the owned path, because isProbation is false.
	/// The cell stays in the trial map and is not added to heroMapItem.
	/// </summary>
	public void OnHeroChange (Hashtable hash)
	{
		int id = hash.HashToInt ("id");
		DecorateType type = hash.HashToValue<DecorateType> ("type");
		if (type == DecorateType.Hero) {
			SampleCell cell = null;
			if (heroProbationMapItem.TryGetValue (id, out cell)) {
				PlayerHeroData heroData = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroInfo (id);
				if (heroData == null) {
					return;
				}
				CellHeroListItem cellHero = cell.GetCellUI<CellHeroListItem> ();
				ReadyCellHeroData tmp = cellHero.readyCellHeroData;
				tmp.isProbation = false;
				tmp.heroData = heroData;
				cellHero.SetInfo ();
				SelectHeroCallback (cellHero);
			}
		} else if (type == DecorateType.Skin && skinProbationMapItem != null) {
			SampleCell cell = null;
			if (skinProbationMapItem.TryGetValue (id, out cell)) {
				HeroSkinInfo skinInfo = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<HeroSkinInfo> (id);
				if (skinInfo == null) {
					return;
				}
				CellSkinListItem item = cell.GetCellUI<CellSkinListItem> ();
				ReadyCellSkinData tmp = item.readyCellSkinData;
				tmp.isProbation = false;
				tmp.skinData = skinInfo;
				item.SetInfo ();
				SelectSkinCallback (item);
			}
		}
	}
}
