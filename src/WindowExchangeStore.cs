/*
 * Exchange store window. A tab group picks an index, the grid shows the exchange cells for that
 * tab, and a model preview shows the item last tapped. The selected tab is held in the observable
 * mIndex; binding it in onShow rebuilds the list through creatItemList on each change. Event
 * 101074 rebuilds the current tab, and events 101039 and 101037 refresh the counts of the two
 * debris items. Event 101048 carries an exchange entry from a tapped cell and switches the preview
 * to a hero (main type 1) or a skin (main type 2).
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using Message;
using Data.Beans;
using DG.Tweening;

/// <summary>
///兑换界面
/// </summary>
public class WindowExchangeStore:BaseUIWindow
{
    private Text mTxtHeroDebris;
	private Text mTxtSkinDebris;
	private Button mBtnClose;
	private SampleContainer mContainerGridVertical;
	private GameObject mCellItem;
	private UIModelPreview modelShow;
    /// <summary>
    /// Bag item ids whose counts are shown in the hero and skin debris labels.
    /// </summary>
    private const int heroDebrisId = 2001;
    private const int skinDebrisId = 2002;
    private XProperty<int> mIndex;
	public WindowExchangeStore()
        : base()
	{

    }

	protected override void cacheComponents()
    {
        base.cacheComponents();
        // Starts at tab 1; it is created before the tab group's callback that writes into it is
        // attached.
        mIndex = new XProperty<int>(1);
        mTxtHeroDebris = getComponent<Text>((int)WindowExchangeStore_components.txtHeroDebris);
        mTxtSkinDebris = getComponent<Text>((int)WindowExchangeStore_components.txtSkinDebris);
        mBtnClose = getComponent<Button>((int)WindowExchangeStore_components.btnClose);
        UGUITabGroup tabGroup = getComponent<UGUITabGroup>((int)WindowExchangeStore_components.objTabGroup);
        tabGroup.OnSelected(setIndex);
        UIInterface heroImage = getComponent<UIInterface>((int)WindowExchangeStore_components.objHeroImage);
        // The preview wraps the hero-image interface and is reused for every model shown.
        modelShow = new UIModelPreview(heroImage);
        mContainerGridVertical = getComponent<SampleContainer>((int)WindowExchangeStore_components.objGridContainer);
        mCellItem = getGameobject((int)WindowExchangeStore_components.objCellItem);
    }

	protected override void clearComponents()
    {
        base.clearComponents();
        mTxtHeroDebris = null;
        mTxtSkinDebris = null;
        mBtnClose = null;
        mContainerGridVertical = null;
        mCellItem = null;
        mIndex = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose, true);
        SingletonTemplate<GED>.Singleton.ED.addListener(101039,setDebrisNum);
        SingletonTemplate<GED>.Singleton.ED.addListener(101037,setDebrisNum);
        SingletonTemplate<GED>.Singleton.ED.addListener(101048, initModel);
        SingletonTemplate<GED>.Singleton.ED.addListener(101074, resWind);
     }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101039, setDebrisNum);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101037, setDebrisNum);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101048, initModel);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101074, resWind);
    }

    private void setIndex(int index)
    {
        mIndex.setProperty(index);
    }

    protected override void onShow()
    {
        base.onShow();
        setDebrisNum(null);
        // After this binding, each change of mIndex rebuilds the cell list for the new tab.
        bindProperty(mIndex, creatItemList, true);
        initModel(null);
    }

    private void setDebrisNum(BaseEvent e)
    {
        int heroNum = SingletonTemplate<BagService>.Singleton.getItemNum(heroDebrisId);
        int skinNum = SingletonTemplate<BagService>.Singleton.getItemNum(skinDebrisId);
        setText(mTxtHeroDebris, heroNum.ToString());
        setText(mTxtSkinDebris, skinNum.ToString());
    }

    private void resWind(BaseEvent e)
    {
        creatItemList(mIndex.getProperty());
    }

    private void creatItemList(int index)
    {
        List<MallItemInfo> exList = SingletonTemplate<MallStoreService>.Singleton.getExStoreItemListByIndex(index);
        // An empty tab clears the previous tab's cells and returns early.
        if (exList.Count == 0)
        {
            mContainerGridVertical.setDatas(new List<SampleCell>());
            mContainerGridVertical.display();
            return;
        }
        List<SampleCell> mList = new List<SampleCell>();
        foreach (MallItemInfo data in exList)
        {
            // Each cell is made from the template object and receives its MallItemInfo as first
            // data item.
            SampleCell cell = SampleCell.create<CellExchangItem>(mCellItem, this, null, data);
            mList.Add(cell);
        }
        // The template object is hidden once the cells have been made from it.
        mCellItem.SetActive(false);
        mContainerGridVertical.setDatas(mList);
        mContainerGridVertical.display();
    }
	
	/// <summary>
	/// 设置显示信息
	/// </summary>
	private void initModel(BaseEvent e)
    {
        // A null event, as sent from onShow, previews the default hero whose id is the int
        // parameter of global entry 1027.
        if (e == null)
        {
            t_globalBean t_glo = BeanFactory.getGlobalBean(1027);
            int defaultId = t_glo.t_int_param;
            setHeroModel(defaultId);
            return;
        }

        t_exchangeBean ex = e.Data as t_exchangeBean;
        int id = ex.t_item_id;
        // Main type 1 is a hero and uses the default model. Type 2 is a skin: its own model and
        // name are shown, while the head and skill come from the hero that owns the skin. Any
        // other type leaves the preview unchanged.
        switch (ex.t_main_type)
        {
            case 1:
                setHeroModel(id);
                break;
            case 2:
                modelShow.ShowHeroModel(id, true);
                int defId = HeroSkinTools.GetSkinHeroId(id);
                modelShow.SetHeroDefHead(defId);
                modelShow.SetHeroName(id);
                modelShow.SetHeroSkill(defId);
                break;
        }
    }

    /// <summary>
    /// Shows a hero with its default model, skill, name and head, all keyed by the same hero id.
    /// </summary>
    private void setHeroModel(int heroId)
    {
        modelShow.ShowHeroDefaultModel(heroId, true);
        modelShow.SetHeroSkill(heroId);
        modelShow.SetHeroDefName(heroId);
        modelShow.SetHeroDefHead(heroId);
    }
}
