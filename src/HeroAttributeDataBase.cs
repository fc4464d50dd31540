/*
 * Holds the item models and list widgets for a hero attribute window's hero, decorate and bomb
 * lists. Each list's Init builds models in a fixed order: owned entries first, then try-on entries
 * from the bag service not already owned, then the remaining table rows. It creates one cell per
 * model and registers each cell by table id in items. Clicking a cell sets a shared XProperty
 * whose listener, SelectHeroCallback, moves the selection highlight and notifies the window.
 * UpdateItem(id) refreshes one cell after its ownership changes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using Data.Beans;
using Message;
using Data.Containers;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// One displayed stat. value and maxValue come from the tables, addValue and addMaxValue hold
/// summed bonuses, textName is the detail text element, and type picks the display format.
/// </summary>
public class AttributeData
{
    public int value;
    public int maxValue;
    public string textName;
    public int type;
    public int addValue;
    public int addMaxValue;
}

/// <summary>
/// Shared model for list cells. isHave marks ownership, isProbations with item marks a try-on bag
/// entry, heroDataBase is the player's record when one is set, and mallId is copied from the table
/// row.
/// </summary>
public abstract class HeroAttributeDataBase
{
    public bool isProbations;
    public BagItem item = null;
    public int mallId;
    public HeroDataBase heroDataBase;

    public bool isHave;

    public abstract string GetName();
}

//使用装饰数据结构
public class HeroAttributeDecorateData : HeroAttributeDataBase
{
    public t_decorateBean bean;
    /// <summary>
    /// A null bean leaves bean null and mallId 0; the decorate list uses this for its fixed cancel
    /// entry, and GetName then returns the fallback name.
    /// </summary>
    public HeroAttributeDecorateData(t_decorateBean bean)
    {
        if (bean == null)
            return;
        this.bean = bean;
        this.mallId = bean.t_mallId;
    }

    public override string GetName()
    {
        return bean != null ? bean.t_name : "未知";
    }
}
public class HeroAttributeDecorateList : HeroAttributeListBase<HeroAttributeDecorateListItem>
{
    /// <summary>
    /// cellList and beans are filled in step, so an index in one matches the other; index 0 is the
    /// cancel entry with a null bean.
    /// </summary>
    List<SampleCell> cellList;
    List<t_decorateBean> beans;

    public HeroAttributeDecorateList(UIInterface ins):base(ins)
    {
        
    }

    protected override DecorateType listType { get { return DecorateType.Decorate; } }

    /// <summary>
    /// temp is a new copy of the table list, so removing already listed rows does not change the
    /// container's list.
    /// </summary>
    public override void Init(object param)
    {
        base.Init(param);

        List<t_decorateBean> temp = new List<t_decorateBean>();
        temp.AddRange(GameDataManager.Instance.t_decorateContainer.getList());
        List<HeroAttributeDecorateData> heroGroup = new List<HeroAttributeDecorateData>();
        //固定第一个为取消使用
        HeroAttributeDecorateData def = new HeroAttributeDecorateData(null);
        def.isHave = true;
        heroGroup.Add(def);

        //获取试穿列表
        Dictionary<int, BagItem> probations = SingletonTemplate<BagService>.Singleton.getDressProbation();

        foreach (var pair in SingletonTemplate<PlayerInfo>.Singleton.playerHero.decorateDatas)
        {
            if (pair.Value.bean == null)
                continue;
            // Rows already shown as owned are taken out of the try-on and remaining groups, so no
            // decorate is listed twice.
            temp.Remove(pair.Value.bean);
            HeroAttributeDecorateData item = new HeroAttributeDecorateData(pair.Value.bean);
            item.isHave = true;
            item.heroDataBase = pair.Value;
            heroGroup.Add(item);
            probations.Remove(pair.Value.bean.t_id);
        }

        foreach(var pair in probations)
        {
            t_decorateBean bean = BeanFactory.getDecorateBean(pair.Key);
            if (bean == null)
                continue;
            temp.Remove(bean);
            HeroAttributeDecorateData item = new HeroAttributeDecorateData(bean);
            item.isHave = false;
            item.isProbations = true;
            item.item = pair.Value;
            heroGroup.Add(item);
        }

        foreach (var hero in temp)
        {
            HeroAttributeDecorateData item = new HeroAttributeDecorateData(hero);
            item.isHave = false;
            heroGroup.Add(item);
        }

        GameObject cel = getGameobject("cel_hero");
        cellList = new List<SampleCell>();
        beans = new List<t_decorateBean>();

        foreach(var r in heroGroup)
        {
            SampleCell cell = SampleCell.create<HeroAttributeDecorateListItem>(cel, window, null, r, onSelectItem);
            cellList.Add(cell);
            beans.Add(r.bean);
            // The cancel entry has no id, so it is not in items and UpdateItem cannot reach it.
            if (r.bean != null)
                items.Add(r.bean.t_id, cell);
        }

        SampleGridVerticalContainer scvc = mInterface.GetComponent<SampleGridVerticalContainer>();
        scvc.setDatas(cellList);
        scvc.display();
    }

    /// <summary>
    /// Clears the current selection first, so SelectHeroCallback does not return early when the
    /// same cell is chosen again and the window is notified anew. The index falls back to 0, the
    /// cancel entry, when the hero has no record, no decorate, or a decorate not in beans.
    /// </summary>
    public void SelectHeroDef(HeroAttributeHeroData heroData)
    {
        if(curSelectItem != null)
        {
            curSelectItem.UnSelect();
            curSelectItem = null;
        }
        int index = 0;
        if(heroData.heroData != null && heroData.heroData.decorate != null)
        {
            index = beans.IndexOf(heroData.heroData.decorate.bean);
            if (index == -1) index = 0;
        }

        SampleGridVerticalContainer scvc = mInterface.GetComponent<SampleGridVerticalContainer>();
        scvc.goToIndex(index);
        SelectHeroCallback(cellList[index].GetCellUI<HeroAttributeDecorateListItem>());
    }

    /// <summary>
    /// Reselecting the current item returns without notifying the window.
    /// </summary>
    protected override void SelectHeroCallback(HeroAttributeItemBase item)
    {
        if (curSelectItem != null)
        {
            if (curSelectItem.Equals(item))
                return;
            curSelectItem.UnSelect();
        }

        item.Select();
        curSelectItem = item;

        window.ChangeSelectDecorate(item.data);
    }
}
public class HeroAttributeDecorateListItem : HeroAttributeItemBase
{
    HeroAttributeDecorateData decorateData;

    public HeroAttributeDecorateListItem() : base() { }

    /// <summary>
    /// Casts once and caches the result after the first non-null cast.
    /// </summary>
    public HeroAttributeDecorateData DecorateData
    {
        get
        {
            if (decorateData == null)
                decorateData = data as HeroAttributeDecorateData;
            return decorateData;
        }
    }

    protected override void onShow()
    {
        base.onShow();
        // Dimmed only when the decorate is neither owned nor on try-on.
        obj_mask.SetActive(!DecorateData.isHave && !DecorateData.isProbations);
    }

    /// <summary>
    /// Does nothing until the player has a record for this decorate. Then it marks the cell owned,
    /// clears try-on, and redraws only if the cell is displayed.
    /// </summary>
    public override void UpdateItem()
    {
        HeroDataBase playerHeroData = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<DecorateData>(DecorateData.bean.t_id);
        if (playerHeroData == null)
            return;
        DecorateData.heroDataBase = playerHeroData;
        DecorateData.isHave = true;
        DecorateData.isProbations = false;
        if (getDisplayState())
        {
            onShow();
        }
    }

    protected override string GetIconName()
    {
        // The cancel entry has no bean, so fixed sprite names are used for its icon and
        // background.
        return DecorateData.bean != null ? DecorateData.bean.t_icon : "atlas_public;zb-tbk02";
    }

    protected override string GetItemBg()
    {
        return DecorateData.bean != null ? DecorateData.bean.t_bg_icon : "atlas_public;tb-bj01";
    }
}
public class HeroAttributeHeroData : HeroAttributeDataBase
{
    public PlayerHeroData heroData;
    /// <summary>
    /// heroBean must not be null; the constructor reads its mall id.
    /// </summary>
    public HeroAttributeHeroData(t_heroBean heroBean)
    {
        this.heroBean = heroBean;
        this.mallId = heroBean.t_mallId;
    }

    public t_heroBean heroBean { get; private set; }

    public override string GetName()
    {
        return heroBean != null ? heroBean.t_name : "未知";
    }
}
public class HeroAttributeHeroList : HeroAttributeListBase<HeroAttributeHeroListItem>
{
    public HeroAttributeHeroList(UIInterface ins):base(ins)
    {
        
    }

    protected override DecorateType listType { get { return DecorateType.Hero; } }

    /// <summary>
    /// param must be a Hashtable holding "heroId" for the initial selection and "win", which
    /// base.Init receives as the window.
    /// </summary>
    public override void Init(object param)
    {
        Hashtable hash = param as Hashtable;
        int heroId = hash.HashToInt("heroId");

        base.Init(hash.HashToObject<BaseUIWindow>("win"));

        List<t_heroBean> temp = new List<t_heroBean>();
        temp.AddRange(GameDataManager.Instance.t_heroContainer.getList());
        List<HeroAttributeHeroData> heroGroup = new List<HeroAttributeHeroData>();

        Dictionary<int, BagItem> probations = SingletonTemplate<BagService>.Singleton.getHeroProbation();

        foreach (var pair in SingletonTemplate<PlayerInfo>.Singleton.playerHero.heroDatas)
        {
            // A player hero is listed only when owned or when reminTime is nonzero; other records
            // fall through to the later groups.
            if (!pair.Value.own && pair.Value.reminTime == 0)
                continue;
            PlayerHeroData data = pair.Value;
            temp.Remove(data.heroBean);
            HeroAttributeHeroData item = new HeroAttributeHeroData(data.heroBean);
            item.heroData = data;
            item.heroDataBase = data;
            heroGroup.Add(item);
            if (probations.ContainsKey(data.heroId))
                probations.Remove(data.heroId);
        }

        foreach(var pair in probations)
        {
            t_heroBean bean = BeanFactory.getHeroBean(pair.Key);
            if (bean == null)
                continue;
            HeroAttributeHeroData item = new HeroAttributeHeroData(bean);
            item.isProbations = true;
            item.item = pair.Value;
            heroGroup.Add(item);
            temp.Remove(bean);
        }

        foreach(var hero in temp)
        {
            HeroAttributeHeroData item = new HeroAttributeHeroData(hero);
            heroGroup.Add(item);
        }

        GameObject cel = getGameobject("cel_hero");
        List<SampleCell> datas = new List<SampleCell>();

        SampleCell selectCell = null;
        foreach(var hero in heroGroup)
        {
            SampleCell cell = SampleCell.create<HeroAttributeHeroListItem>(cel, window, null, hero, onSelectItem);
            datas.Add(cell);
            items.Add(hero.heroBean.t_id, cell);
            if(hero.heroBean.t_id == heroId)
                selectCell = cell;
        }

        SampleHorizonContainer shc = getComponent<SampleHorizonContainer>("com_heroList");
        shc.setDatas(datas);
        shc.display();

        // Falls back to the first cell when heroId is not listed; an empty list selects nothing.
        if (selectCell == null)
        {
            if (datas.Count > 0)
                selectCell = datas[0];
        }

        if(selectCell != null)
        {
            SelectHeroCallback(selectCell.GetCellUI<HeroAttributeHeroListItem>());
        }
    }

    protected override void SelectHeroCallback(HeroAttributeItemBase item)
    {
        if(curSelectItem != null)
        {
            if (curSelectItem.Equals(item))
                return;
            curSelectItem.UnSelect();
        }
        item.Select();
        curSelectItem = item;
        window.ChangeSelectHero(item.data);
    }
}
public class HeroAttributeHeroListItem : HeroAttributeItemBase
{
    HeroAttributeHeroData heroData;

	public HeroAttributeHeroListItem() : base() { }

    public HeroAttributeHeroData HeroData
    {
        get
        {
            if (heroData == null)
                heroData = data as HeroAttributeHeroData;
            return heroData;
        }
    }

    protected override void onShow()
    {
        base.onShow();
        // Dimmed when there is no player record and no try-on, or when the record is neither owned
        // nor has time remaining.
        bool showMask = HeroData.heroData == null && !data.isProbations;
		if (HeroData.heroData != null && !HeroData.heroData.own && HeroData.heroData.reminTime == 0)
			showMask = true;
        obj_mask.SetActive(showMask);
    }

    public override void UpdateItem()
    {
        // Fills in the player record when one now exists, clears try-on, and redraws if displayed.
        PlayerHeroData playerHeroData = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroInfo(HeroData.heroBean.t_id);
        if (playerHeroData == null)
            return;
        HeroData.heroData = playerHeroData;
        HeroData.heroDataBase = playerHeroData;
        HeroData.isProbations = false;
        if (getDisplayState())
        {
            onShow();
        }
    }

    protected override string GetIconName()
    {
        return HeroData.heroBean.t_avatar;
    }

    /// <summary>
    /// True only for a timed hero that is not owned; needs heroData to be set.
    /// </summary>
    protected override bool IsReminTime()
    {
        return HeroData.heroData.reminTime > 0 && !HeroData.heroData.own;
    }

    protected override string GetItemBg()
    {
        // Empty, so the base onShow leaves the background sprite unchanged.
        return string.Empty;
    }
}
/// <summary>
/// Base list cell. onShow expects mDatas[0] to hold the model and mDatas[1] the selection property,
/// in the order the lists pass them to SampleCell.create.
/// </summary>
public abstract class HeroAttributeItemBase : SampleUICell
{
    protected bool isSelect;

    protected GameObject obj_select;
    protected GameObject obj_mask;
    protected GameObject obj_probations;
    protected Image img_icon;

    public HeroAttributeDataBase data;
    protected XProperty<HeroAttributeItemBase> onSelectItem;

    public abstract void UpdateItem();

    protected abstract string GetIconName();

    protected abstract string GetItemBg();

    protected HeroAttributeItemBase() : base() { }
    protected override void onShow()
    {
        base.onShow();
        data = mDatas[0] as HeroAttributeDataBase;
        onSelectItem = mDatas[1] as XProperty<HeroAttributeItemBase>;
        addButtonListener("btn_hero", OnClickItem);
        obj_mask = getGameobject("obj_mask");
        obj_select = getGameobject("obj_select");
        obj_probations = getGameobject("obj_probations");
        img_icon = getComponent<Image>("img_head");
        // Applies any isSelect set by Select or UnSelect before the cell was displayed.
        SetSelect();

        if(obj_probations != null)
            obj_probations.SetActive(data.isProbations);

        Res.Singleton.SetImageSprite(img_icon, GetIconName());
        Image imgBg = getComponent<Image>("img_bg");
        if(imgBg != null)
        {
            string iBg = GetItemBg();
            if (!string.IsNullOrEmpty(iBg))
                Res.Singleton.SetImageSprite(imgBg, iBg);
        }
    }

    /// <summary>
    /// Setting the property invokes the owning list's SelectHeroCallback with this cell.
    /// </summary>
    protected virtual void OnClickItem()
    {
        onSelectItem.setProperty(this);
        playChooseVoice();
    }

    public virtual void Select()
    {
        isSelect = true;
        SetSelect();
    }

    public virtual void UnSelect()
    {
        isSelect = false;
        SetSelect();
    }

    /// <summary>
    /// Toggles the highlight only while displayed and only on a change; otherwise isSelect waits
    /// for the next onShow.
    /// </summary>
    void SetSelect()
    {
        if (getDisplayState() && obj_select.activeSelf != isSelect)
        {
            obj_select.SetActive(isSelect);
        }
    }

    /// <summary>
    /// Default check; it reads heroDataBase, which is set only for entries with a player record.
    /// </summary>
    protected virtual bool IsReminTime()
    {
        return data.heroDataBase.reminTime > 0;
    }
}
/// <summary>
/// The constructor subscribes SelectHeroCallback to the shared property. Init must run before cells
/// are added, because it recreates items and casts param to the window; a param of another type
/// leaves window null.
/// </summary>
public abstract class HeroAttributeListBase<T> : UIInterfaceItem where T : HeroAttributeItemBase
{
    protected Dictionary<int, SampleCell> items;
    protected XProperty<HeroAttributeItemBase> onSelectItem;
    protected WindowHeroAttribute window;

    protected abstract DecorateType listType { get; }

    protected HeroAttributeItemBase curSelectItem;
    protected abstract void SelectHeroCallback(HeroAttributeItemBase item);

    public HeroAttributeListBase(UIInterface ins):base(ins)
    {
        onSelectItem = new XProperty<HeroAttributeItemBase>();
        onSelectItem.addListener(SelectHeroCallback);
    }

    public override void Init(object param)
    {
        base.Init(param);
        window = param as WindowHeroAttribute;

        items = new Dictionary<int, SampleCell>();
    }

    /// <summary>
    /// Ids with no registered cell are ignored.
    /// </summary>
    public virtual void UpdateItem(int id)
    {
        SampleCell cell = null;
        items.TryGetValue(id, out cell);
        if (cell == null)
            return;
        cell.GetCellUI<T>().UpdateItem();
    }
}
public class HeroAttributePopoData : HeroAttributeDataBase
{
    public t_bombBean bean;
    /// <summary>
    /// bean must not be null; the constructor reads its mall id.
    /// </summary>
    public HeroAttributePopoData(t_bombBean bean)
    {
        this.bean = bean;
        this.mallId = bean.t_mallId;
    }

    public override string GetName()
    {
        return bean != null ? bean.name : "未知";
    }
}
public class HeroAttributePopoList : HeroAttributeListBase<HeroAttributePopoListItem>
{
    List<SampleCell> cellList;
    List<t_bombBean> beans;

    public HeroAttributePopoList(UIInterface ins):base(ins)
    {
        
    }

    protected override DecorateType listType { get { return DecorateType.Bomb; } }

    public override void Init(object param)
    {
        // Same order as the other lists: owned bubbles, then try-on entries, then remaining table
        // rows.
        base.Init(param);

        List<t_bombBean> temp = new List<t_bombBean>();
        temp.AddRange(GameDataManager.Instance.t_bombContainer.getList());
        List<HeroAttributePopoData> group = new List<HeroAttributePopoData>();

        Dictionary<int, BagItem> probations = SingletonTemplate<BagService>.Singleton.getPopProbation();

        List<PopoData> datas = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetPopoList();
        foreach(var v in datas)
        {
            temp.Remove(v.bean);
            HeroAttributePopoData item = new HeroAttributePopoData(v.bean);
            item.isHave = true;
            item.heroDataBase = v;
            group.Add(item);
            probations.Remove(v.bean.t_id);
        }


        foreach (var pair in probations)
        {
            t_bombBean bean = BeanFactory.getBombBean(pair.Key);
            if (bean == null)
                continue;
            temp.Remove(bean);
            HeroAttributePopoData item = new HeroAttributePopoData(bean);
            item.isHave = false;
            item.isProbations = true;
            item.item = pair.Value;
            group.Add(item);
        }

        foreach (var hero in temp)
        {
            //泡泡皮肤不能购买，默认无锁
            if(hero.type != 2)
            {
                HeroAttributePopoData item = new HeroAttributePopoData(hero);
                item.isHave = false;
                group.Add(item);
            }
        }

        GameObject cel = getGameobject("cel_hero");
        cellList = new List<SampleCell>();
        beans = new List<t_bombBean>();

        foreach(var v in group)
        {
            SampleCell cell = SampleCell.create<HeroAttributePopoListItem>(cel, window, null, v, onSelectItem);
            cellList.Add(cell);
            items.Add(v.bean.t_id, cell);
            beans.Add(v.bean);
        }

        SampleGridVerticalContainer scvc = mInterface.GetComponent<SampleGridVerticalContainer>();
        scvc.setDatas(cellList);
        scvc.display();
    }

    protected override void SelectHeroCallback(HeroAttributeItemBase item)
    {
        if (curSelectItem != null)
        {
            if (curSelectItem.Equals(item))
                return;
            curSelectItem.UnSelect();
        }
        item.Select();
        curSelectItem = item;
        
        window.ChangeSelectPopo(item.data);
    }

    /// <summary>
    /// Same flow as the decorate list, but index 0 here is the first bubble entry, since this list
    /// has no cancel entry.
    /// </summary>
    public void SelectHeroDef(HeroAttributeHeroData heroData)
    {
        if (curSelectItem != null)
        {
            curSelectItem.UnSelect();
            curSelectItem = null;
        }
        int index = 0;
        if(heroData.heroData != null && heroData.heroData.bomb != null)
        {
            index = beans.IndexOf(heroData.heroData.bomb.bean);
            if (index == -1) index = 0;
        }

        SampleGridVerticalContainer sgvc = mInterface.GetComponent<SampleGridVerticalContainer>();
        sgvc.goToIndex(index);
        SelectHeroCallback(cellList[index].GetCellUI<HeroAttributePopoListItem>());
    }
}
public class HeroAttributePopoListItem : HeroAttributeItemBase
{
    HeroAttributePopoData popoData;

    public HeroAttributePopoListItem() : base() { }

    public HeroAttributePopoData PopoData
    {
        get
        {
            if (popoData == null)
                popoData = data as HeroAttributePopoData;
            return popoData;
        }
    }

    protected override void onShow()
    {
        base.onShow();
        // Dimmed only when the bubble is neither owned nor on try-on.
        obj_mask.SetActive(!PopoData.isHave && !PopoData.isProbations);
    }

    /// <summary>
    /// Looks the record up through the same generic getter as decorates, typed to PopoData.
    /// </summary>
    public override void UpdateItem()
    {
        HeroDataBase playerHeroData = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<PopoData>(PopoData.bean.t_id);
        if (playerHeroData == null)
            return;
        PopoData.heroDataBase = playerHeroData;
        PopoData.isHave = true;
        PopoData.isProbations = false;
        if (getDisplayState())
        {
            onShow();
        }
    }

    protected override string GetIconName()
    {
        // With no bean the icon name is empty.
        return PopoData.bean != null ? PopoData.bean.t_icon : string.Empty;
    }

    protected override string GetItemBg()
    {
        return PopoData.bean == null ? "atlas_public;tb-bj01" : PopoData.bean.t_bg_icon;
    }
}
public class HeroAttributeSkinData : HeroAttributeDataBase
{
    public t_skinBean skinBean;

    /// <summary>
    /// skinBean must not be null; the constructor reads its mall id.
    /// </summary>
    public HeroAttributeSkinData(t_skinBean skinBean)
    {
        this.skinBean = skinBean;
        this.mallId = skinBean.t_mallId;
    }

    public HeroAttributeHeroData hero;

    /// <summary>
    /// hero must be assigned first. Returns false when that hero has no player record, and
    /// otherwise checks whether the hero's current skin id equals this skin's id.
    /// </summary>
    public bool isDefSkin()
    {
        if (hero.heroData == null) return false;
        return hero.heroData.curSkin.heroSkinId == skinBean.t_id;
    }

    public override string GetName()
    {
        return skinBean != null ? skinBean.t_name : "未知";
    }
}
