/*
 * Runs the mall window: a main tab picks a category, a sub tab filters it, and a model preview
 * shows the selected hero, skin, decoration or wing. The main tab writes mainTagIndex. Its
 * bindings rebuild the sub tab names, choose the layout through tagType, rebuild the item grid and
 * set the title. The sub tab writes the subTagIndex held by MallStoreService, and that binding
 * re-filters the grid. Three global events refresh the grid or change the previewed model. The
 * window parameter sets the cell mode handed to every item cell.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using System.Collections.Generic;
using Message;
using System;

public class WindowMallStore : BaseUIWindow
{
    SampleContainer mContainerGridVertical;
    SampleContainer mContainerGridVerticalElse;
    GameObject mCellMallItem;
    UIInterface mSubTab;
    UIInterface mModelShow;

    /// <summary>
    /// The ModelShow layout shows the model preview and the first grid; the Goods layout hides the
    /// preview and uses the second grid.
    /// </summary>
    XProperty<MallTagType> tagType;
    UIModelPreview modelShow;
    List<UIInterface> subTabList = new List<UIInterface>();
    XProperty<int> mainTagIndex;
    /// <summary>
    /// Stays at its default value when the window opens without a parameter.
    /// </summary>
    MallCellIsBuyOrSend cellType;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerGridVertical = getComponent<SampleGridVerticalContainer>("com_ContainerGridVertical");
        mContainerGridVerticalElse = getComponent<SampleGridVerticalContainer>("com_ContainerGridVerticalElse");
        mCellMallItem = getGameobject("cel_MallItem");
        mSubTab = getComponent<UIInterface>("ins_subTab");
        // The sub tab template stays hidden; the visible tabs are clones of it.
        mSubTab.gameObject.SetActive(false);
        mModelShow = getComponent<UIInterface>("ins_ModelPreview");

        tagType = new XProperty<MallTagType>(MallTagType.ModelShow);
        modelShow = new UIModelPreview(mModelShow);

        var tab1 = getComponent<UGUITabGroup>("com_MainTag");
        tab1.OnSelected(OnSelectMainTab);
        var tab2 = getComponent<UGUITabGroup>("com_subTag");
        tab2.OnSelected(OnSelectSubTab);
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mContainerGridVertical = null;
        mCellMallItem = null;
        mSubTab = null;
        mModelShow = null;
        tagType = null;
        // The cloned tabs are dropped from the list here, so the next cache pass creates new
        // clones.
        subTabList.Clear();
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Two of these events re-filter the current item list; the middle one carries a mall bean
        // to preview.
        SingletonTemplate<GED>.Singleton.ED.addListener(101046, refushSubMall);
        SingletonTemplate<GED>.Singleton.ED.addListener(101048, initModel);
        SingletonTemplate<GED>.Singleton.ED.addListener(101074, refushSubMall);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        SingletonTemplate<GED>.Singleton.ED.removeListener(101046, refushSubMall);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101048, initModel);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101074, refushSubMall);
    }
    protected override void onShow()
    {
        base.onShow();
        if (mWinParam != null)
            cellType = (MallCellIsBuyOrSend)mWinParam;
        // A new property is created on each showing, starting at main tab 1.
        mainTagIndex = new XProperty<int>(1);
        this.bindProperty(mainTagIndex, setMallItemsByMainIndex, true);
        this.bindProperty(mainTagIndex, setTitle, true);
        this.bindProperty(MallStoreService.Singleton.subTagIndex, setMallItemsBySubIndex, false);
        this.bindProperty(tagType, changeMallStoreLayout, false);
        openPlayerPropertyWindow();
        // Passing a null event selects the default hero preview.
        initModel(null);
    }
    void initModel(BaseEvent e)
    {
        // With no event, the preview falls back to the hero id held in the t_int_param of global
        // row 1027.
        if (e == null)
        {
            t_globalBean bean =  BeanFactory.getGlobalBean(1027);
            int heroId = bean.t_int_param;
            setHeroModel(heroId);
            return;
        }
        // The event data must be a t_mallBean. Its t_item_type chooses how t_item_id is previewed,
        // and type 3 or an unknown type leaves the preview unchanged.
        t_mallBean bean2 = e.Data as t_mallBean;
        int id = bean2.t_item_id;
        
        switch (bean2.t_item_type)
        {
            case 1:
                setHeroModel(id);
                break;
            case 2:
                // For a skin, the model and name come from the skin id, while the head and skills
                // come from the hero the skin belongs to.
                modelShow.ShowHeroModel(id, true);
                int heroId = HeroSkinTools.GetSkinHeroId(id);
                modelShow.SetHeroDefHead(heroId);
                modelShow.SetHeroName(id);
                modelShow.SetHeroSkill(heroId);
                break;
            case 3:
                break;
            case 4:
                modelShow.SetDecorateModel(id);
                break;
            case 5:
                modelShow.SetWingModel(id);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 设置英雄模型，技能，名称，头像
    /// </summary>
    void setHeroModel(int heroId)
    {
        modelShow.ShowHeroDefaultModel(heroId, true);
        modelShow.SetHeroSkill(heroId);
        modelShow.SetHeroDefName(heroId);
        modelShow.SetHeroDefHead(heroId);
    }

    void setMallItemsByMainIndex(int mainIndex)
    {
        List<MallItemInfo> mallList = MallStoreService.Singleton.getMallItemListByIndex(mainIndex);
        // Sub tab names and the layout type are set before the grid is rebuilt, because the
        // rebuild reads tagType to choose which grid to fill.
        SetSubTag(mainIndex);
        setMainTag(mainIndex);
        setMallItemsBySubIndex(MallStoreService.Singleton.subTagIndex.getProperty());
    }
    void setMallItemsBySubIndex(int subIndex)
    {
        List<MallItemInfo> mallList = MallStoreService.Singleton.getMallItemListByIndex(mainTagIndex.getProperty());
        List<SampleCell> sampleList = new List<SampleCell>();
        // Items are sorted by their mall table t_index before filtering.
        mallList.Sort(sortList);
        foreach (var item in mallList)
        {
            // Sub index 0 keeps every item. Any other value keeps only items whose mall bean
            // t_sub_type equals it.
            if (subIndex == 0)
            {
                var model = SampleCell.create<CellMallItem>(mCellMallItem, this, null, item, cellType) as CellMallItem;
                sampleList.Add(model);
            }
            else
            {
                t_mallBean bean = BeanFactory.getMallBean(item.itemId);
                if (bean.t_sub_type == subIndex)
                {
                    var model = SampleCell.create<CellMallItem>(mCellMallItem, this, null, item, cellType) as CellMallItem;
                    sampleList.Add(model);
                }
            }
        }
        creatCellList(tagType.getProperty(), sampleList);
        // The template cell is hidden after cloning, so only the filled cells show.
        mCellMallItem.SetActive(false);
    }
    void refushSubMall(BaseEvent e)
    {
       
        setMallItemsBySubIndex(MallStoreService.Singleton.subTagIndex.getProperty());
    }

    void setMainTag(int MainIndex)
    {
         // Main tabs 1 to 3 use the ModelShow layout and tabs 4 and 5 use Goods. Any other value
         // leaves the layout as it was.
         switch (MainIndex)
        {
            case 1:
                tagType.setProperty(MallTagType.ModelShow);
                break;
            case 2:
                tagType.setProperty(MallTagType.ModelShow);
                break;
            case 3:
                tagType.setProperty(MallTagType.ModelShow);
                break;
            case 4:
                tagType.setProperty(MallTagType.Goods);
                break;
            case 5:
                tagType.setProperty(MallTagType.Goods);
                break;
        }
    }
    /// <summary>
    /// Called with the main tab index. Each main tab reads its sub tab names from a different
    /// global row, and tabs 2 to 4 also dispatch event 70000 with a tab-specific value.
    /// </summary>
    void SetSubTag(int subIndex)
    {
        switch (subIndex)
        {
            case 1:
                giveSubTagName(1005);
                break;
            case 2:
                giveSubTagName(1006);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 30201);
                break;
            case 3:
                giveSubTagName(1007);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 30202);
                break;
            case 4:
                giveSubTagName(0);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 30203);
                break;
            case 5:
                giveSubTagName(1008);
                break;
        }
    }
    void giveSubTagName(int globalId)
    {
        List<string> names = new List<string>();
        // Names come from the row's t_string_param split on '+'. Id 0 gives a single fixed name
        // instead.
        if (globalId!=0)
        {
            t_globalBean bean = BeanFactory.getGlobalBean(globalId);
            string[] split=bean.t_string_param.split('+');
            names.AddRange(split);
        }
        else
        {
            names.Add("全部");
        }
        int count = names.Count;
        for (int i = 0; i < count; i++)
        {
            string name = names[i];
            // Existing tab objects are reused and clones are added only past the end. For example,
            // going from four names to two reuses tabs 0 and 1 and hides tabs 2 and 3.
            if (subTabList.Count <= i)
            {
                UIInterface ins = CreateSubTab(name, i);
                subTabList.Add(ins);
            }
            else
            {
                SetSubTabInfo(subTabList[i], name, i);
            }
        }
        int enable = subTabList.Count - count;
        if (enable <= 0)
        {
            return;
        }
        for (int j = 0; j < enable; j++)
        {
            subTabList[count + j].gameObject.SetActive(false);
        }
    }
    void SetSubTabInfo(UIInterface ins, string name, int index)
    {
        ins.gameObject.SetActive(true);
        ins.setText("txt_desc1", name);
        ins.setText("txt_desc2", name);

        UGUITab tab = ins.GetComponent<UGUITab>();
        tab.intParam = index;
        // Each tab's position is stored in intParam, and only position 0 starts selected.
        tab.isOn = index == 0;
    }
    UIInterface CreateSubTab(string name, int index)
    {
        var item = GameObject.Instantiate(mSubTab);
        // Clones are placed under the template's parent and joined to the com_subTag group.
        Tools.SetParent(item.transform, mSubTab.transform.parent);
        UGUITab tab = item.GetComponent<UGUITab>();
        tab.group = getComponent<UGUITabGroup>("com_subTag");
        SetSubTabInfo(item, name, index);
        return item;
    }
    int sortList(MallItemInfo info1, MallItemInfo info2)
    {
        t_mallBean bean1 = BeanFactory.getMallBean(info1.itemId);
        t_mallBean bean2 = BeanFactory.getMallBean(info2.itemId);
        // Returns 0 for equal t_index, so those items have no defined relative order.
        return bean1.t_index < bean2.t_index ? -1 : (bean1.t_index > bean2.t_index ? 1 : 0);
    }
    void changeMallStoreLayout(MallTagType type)
    {
        RectTransform subTag = getComponent<RectTransform>("com_subTag");
        RectTransform subLine = getComponent<RectTransform>("img_line");
        if (type == MallTagType.ModelShow)
        {
            subTag.anchoredPosition = new Vector2(134, 186);
            subLine.sizeDelta = new Vector2(625, 7);
        }
        else
        {
            subTag.anchoredPosition = new Vector2(-45, 186);
            subLine.sizeDelta = new Vector2(920, 7);
        }
        mModelShow.gameObject.SetActive(type == MallTagType.ModelShow);
    }
    void creatCellList(MallTagType type, List<SampleCell> list)
    {
        // Only the grid for the current layout is active and refilled. The other grid is hidden
        // and keeps its earlier cells.
        mContainerGridVertical.gameObject.SetActive(type == MallTagType.ModelShow);
        mContainerGridVerticalElse.gameObject.SetActive(type == MallTagType.Goods);

        if (type == MallTagType.ModelShow)
        {
            mContainerGridVertical.setDatas(list);
            mContainerGridVertical.display();
        }
        else
        {
            mContainerGridVerticalElse.setDatas(list);
            mContainerGridVerticalElse.display();
        }
    }


    void OnSelectMainTab(int p)
    {
        mainTagIndex.setProperty(p);
    }
    void setTitle(int index)
    {
        setText("txtTitle", getTitleByIndex(index));
    }
    private string getTitleByIndex(int index)
    {
        switch (index)
        {
            case 1:return "英雄";
            case 2: return "皮肤";
            case 3: return "装饰";
            case 4: return "道具";
            default:
                break;
        }
        // Main tab 5 and any other index give an empty title.
        return string.Empty;
    }
    public override void onClose()
    {
        base.onClose();
        // The value shared through MallStoreService is reset, so it does not carry over to the
        // next opening.
        MallStoreService.Singleton.toRoleId = 0;
    }

    void OnSelectSubTab(int p)
    {
        // The binding set on this shared property in onShow rebuilds the grid with the new filter.
        MallStoreService.Singleton.subTagIndex.setProperty(p);
    }
}
