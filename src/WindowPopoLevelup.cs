/*
 * Hosts the upgrade window's three panels and connects them. Tabs and the arrow buttons choose
 * which unlock data the map shows. Event 500001 passes the selected bean to the main item and the
 * description. Events 500002 and 500003 carry a bomb id that is forwarded to the panels' refresh
 * methods. Listeners added in addListeners are removed in removeListeners with the same handlers.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class WindowPopoLevelup : BaseUIWindow{
	private UIPopoUnlockMap unlockMap;
    private UIMainPopoItem mainPopo;
    private UIPopoLevelUpDesc levelUpDesc;
	private int curSelectIndex;
	private int popoTabCount;
	UGUITabGroup tabGroup;

	protected override void cacheComponents() {
		base.cacheComponents();
        unlockMap = new UIPopoUnlockMap(getComponent<UIInterface>("ins_LeftContent"));
        mainPopo=new UIMainPopoItem(getComponent<UIInterface>("ins_Bomb"));
        levelUpDesc = new UIPopoLevelUpDesc(getComponent<UIInterface>("ins_RightContent"));

    }

	protected override void clearComponents() {
		base.clearComponents();
		unlockMap = null;
		mainPopo = null;
		tabGroup = null;
        levelUpDesc = null;
	}

	protected override void addListeners() {
		base.addListeners();
		var btn_left = getComponent<Button>("btn_left");
		var btn_right = getComponent<Button>("btn_right");
		addButtonListener("btn_left", OnClick_Left);
		addButtonListener("btn_right", OnClick_Right);
        GED.Singleton.ED.addListener(500001, SelectPopoItem);
        GED.Singleton.ED.addListener(500002, AddPopo);
        GED.Singleton.ED.addListener(500003, UpdatePopo);
    }

	protected override void removeListeners() {
		base.removeListeners();
        GED.Singleton.ED.removeListener(500001, SelectPopoItem);
        GED.Singleton.ED.removeListener(500002, AddPopo);
        GED.Singleton.ED.removeListener(500003, UpdatePopo);
    }
	protected override void onShow() {
		base.onShow();
		openPlayerPropertyWindow();
		SetInfo();
	}

	void SetInfo()
	{
		// Each showing starts again at the first tab.
		curSelectIndex = 0;
		SetTabGroup();
		ChangeUnlockData();
    }
	void SetTabGroup()
	{
		tabGroup = getComponent<UGUITabGroup>("com_popoTab");
		// The tab count comes from the data, and the tab group creates that many tabs and reports
		// selection through OnSelectTab.
		popoTabCount = PopoLevelupData.Singleton.GetTabCount();
		tabGroup.autoCreateCount = popoTabCount;
		tabGroup.Create();
		tabGroup.OnSelected(OnSelectTab);
	}
	void OnSelectTab(int v)
	{
		curSelectIndex = v;
		ChangeUnlockData();
	}
	void ChangeUnlockData()
	{
		// Loading a new tab rebuilds the map, which selects its default entry and so refreshes the
		// other two panels through event 500001.
		PopoUnlockData data= PopoLevelupData.Singleton.GetData(curSelectIndex);
		unlockMap.Init(data);
		// Left is hidden on the first tab and right on the last. With 3 tabs at index 2, only left
		// shows.
		getGameobject("btn_left").SetActive(curSelectIndex > 0);
		getGameobject("btn_right").SetActive(curSelectIndex < popoTabCount-1);
		setText("txt_tabName", data.unlockBean.t_tabName);

	}

	void OnClick_Left() {
		if (curSelectIndex > 0) {
			// Changes tab through the tab group rather than setting curSelectIndex directly.
			tabGroup.SelectIndex(curSelectIndex - 1);
		}
	}

	void OnClick_Right() {
		if (curSelectIndex < popoTabCount) {
			tabGroup.SelectIndex(curSelectIndex + 1);
		}
	}
    //收到选择逗比主界面
	void SelectPopoItem(BaseEvent e)
	{
        // The event data is the bean sent by UIPopoUnlockMap.OnSelectItem.
        mainPopo.Init(e.Data);
        levelUpDesc.Init(e.Data);
    }
    /// <summary>
    /// 收到添加逗比响应
    /// </summary>
    /// <param name="e"></param>
    void AddPopo(BaseEvent e)
    {
        // The data must be a boxed int. Unboxing any other type throws InvalidCastException.
        int x = (int)e.Data;
        unlockMap.UnlockPopo(x);
        mainPopo.UnlockPopo(x);
        levelUpDesc.UpdatePopoDesc(x);
    }
    /// <summary>
    /// 收到逗比升级响应
    /// </summary>
    /// <param name="e"></param>
    void UpdatePopo(BaseEvent e)
    {
        int x = (int)e.Data;
        // Only the main item and the description are refreshed on a level-up. The map entry's
        // locked mask does not change once a bean is unlocked.
        mainPopo.PopoLevelUp(x);
        levelUpDesc.UpdatePopoDesc(x);
    }
}
