/*
 * Death prompt window that counts down the map's revive time and offers an item button. On show it
 * reads the revive time from the map bean, converting milliseconds to seconds, and shows the
 * button only when item 1002 is selected and owned. Each update subtracts the frame time and
 * prints the whole seconds left.
 */
using Data;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

/*死亡提示界面*/
public class WindowDeathPrompts : BaseUIWindow
{
	Text mTxtTip;
	Button mBtnUseItem;

	private float time;
	protected override void cacheComponents()
	{
		base.cacheComponents();
		mTxtTip = getComponent<Text>(0);
		mBtnUseItem = getComponent<Button>(1);
	}

	protected override void clearComponents()
	{
		base.clearComponents();
		mTxtTip = null;
		mBtnUseItem = null;
	}

	protected override void addListeners()
	{
		base.addListeners();

		addButtonListener(mBtnUseItem, onBtnUseItemClick, true);
	}

	private void onBtnUseItemClick()
	{
		// Same condition as the button's visibility in disPlay; the request is sent only while it
		// holds.
		if (BattingData.useItemId == 1002 && BattingData.itemNum > 0)
			SingletonTemplate<FightService>.Singleton.reqBattleUesItem(1002);
	}

	protected override void onShow()
	{
		base.onShow();
		disPlay();
	}

	private void disPlay()
	{
		mBtnUseItem.gameObject.SetActive(BattingData.useItemId == 1002 && BattingData.itemNum > 0);
		t_mapBean mapBean = BeanFactory.getMapBean(BattingData.mapId);
		time = mapBean.reliveTime / 1000f;
	}

	public override void onUpdate(float deltaTime)
	{
		base.onUpdate(deltaTime);
		// A zero time means nothing is counted, and once the time drops below zero the text stays
		// at "0". Example: 5000 ms gives 5.0 s, shown as 4 after the first frame.
		if (time == 0) return;
		if (time < 0)
		{
			mTxtTip.text = "0";
		}
		else
		{
			time -= Time.deltaTime;
			mTxtTip.text = ((int)time).ToString();
		}
	}
}
