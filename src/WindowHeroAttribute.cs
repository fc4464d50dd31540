/*
 * Runs the hero dressing window, where hero, skin, wing, decoration and popo selections arrive
 * through the ChangeSelect methods. Each selection updates shared state: addAttributeMap keeps one
 * attribute id per decoration type for the stats panel, dressup keeps the current choice per type,
 * and unlockData is what the unlock button acts on. ChangeSelectHero first sends the previous
 * hero's changed choices to the server. It then rebuilds the skin list, whose default selection
 * puts hero and skin into dressup before the other lists select their defaults. A coroutine
 * refreshes the remaining-time label every second.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Data;
using Data.Beans;

public class WindowHeroAttribute : BaseUIWindow
{
    private HeroAttributeBaseInfo attributeInfo;

    private HeroAttributeHeroList heroList;

    private HeroAttributeSkinList skinList;

    private HeroAttributeWingList wingList;

    private HeroAttributeDecorateList decortateList;

    private HeroAttributePopoList popoList;

    private UIModelPreview heroPreview;

    // 属性字典
    private Dictionary<DecorateType, int> addAttributeMap;

    // 当前装扮
    private Dictionary<DecorateType, HeroAttributeDataBase> dressup;

    // 解锁信息
    private HeroAttributeDataBase unlockData;

    // 当前时效物品
    private HeroDataBase reminData;

    // 剩余时间倒计时 id
    private long reminId;

    private static UnityEngine.Events.UnityAction er;
    
    protected override void cacheComponents()
    {
        base.cacheComponents();
        addAttributeMap = new Dictionary<DecorateType, int>();//初始化为空，防止切换时后重置为空导致null
        dressup = new Dictionary<DecorateType, HeroAttributeDataBase>();
        UIInterface skinListIns = getComponent<UIInterface>("ins_skinList");
        UIInterface baseInfoIns = getComponent<UIInterface>("ins_baseInfo");
        UIInterface heroListIns = getComponent<UIInterface>("ins_BottomContent");
        UIInterface modelPreviewIns = getComponent<UIInterface>("ins_ModelPreview");
        UIInterface wingListIns = getComponent<UIInterface>("ins_wingList");
        UIInterface dressupListIns = getComponent<UIInterface>("ins_dressupList");
        UIInterface popoListIns = getComponent<UIInterface>("ins_popoList");
        attributeInfo = new HeroAttributeBaseInfo(baseInfoIns, this);
        heroList = new HeroAttributeHeroList(heroListIns);
        skinList = new HeroAttributeSkinList(skinListIns);
        heroPreview = new UIModelPreview(modelPreviewIns);
        wingList = new HeroAttributeWingList(wingListIns);
        decortateList = new HeroAttributeDecorateList(dressupListIns);
        popoList = new HeroAttributePopoList(popoListIns);
        // The window content stays hidden until PlayUIAnim turns it on, one frame's time after
        // onShow.
        mInterface.gameObject.SetActive(false);
        UGUITabGroup tab = getComponent<UGUITabGroup>("ins_Toggle");
        // ChangeTab subtracts 1 from the reported tab index before casting it to a decoration
        // type.
        tab.OnSelected(ChangeTab);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        attributeInfo = null;
        heroList = null;
        heroPreview = null;
        skinList = null;
        wingList = null;
        decortateList = null;
        popoList = null;
        addAttributeMap = null;
        dressup = null;
        unlockData = null;
        reminData = null;
        // Stops the countdown coroutine started in onShow, using the id it returned.
        CoroutineManager.Singleton.stopCoroutine(reminId);
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_unlock", ClickUnlock);
        // Decoration changes arrive as this event; OnChange routes them to the matching list.
        SingletonTemplate<GED>.Singleton.ED.addListener(101074, OnChange);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101074, OnChange);
    }

    private void ChangeTab(int v)
    {
        // E.g. tab 1 gives type value 0; UnlockSetting then needs a hero already in dressup.
        UnlockSetting((DecorateType)(v - 1));
    }

    /// <summary>
    /// 刷新单个数据
    /// </summary>
    /// <param name="v"></param>
    private void OnChange(BaseEvent v)
    {
        // The event data must be a Hashtable with "type" and "id"; types not listed below are
        // ignored.
        Hashtable hash = v.Data as Hashtable;
        DecorateType type = hash.HashToValue<DecorateType>("type");
        int id = hash.HashToInt("id");
        switch (type)
        {
            case DecorateType.Hero:
                heroList.UpdateItem(id);
                break;
            case DecorateType.Skin:
                skinList.UpdateItem(id);
                break;
            case DecorateType.Wing:
                wingList.UpdateItem(id);
                break;
            case DecorateType.Decorate:
                decortateList.UpdateItem(id);
                break;
            case DecorateType.Bomb:
                popoList.UpdateItem(id);
                break;
        }
    }

    private void ClickUnlock()
    {
        // No pending unlock means the button does nothing.
        if (unlockData == null)
        {
            return;
        }
        // A trial item is offered for use instead of purchase; confirming asks the bag service to
        // use one of it.
        if (unlockData.isProbations)
        {
            t_itemBean itemBean = BeanFactory.getItemBean(unlockData.item.modelId);
            string text = "是否使用" + itemBean.t_name + "?";
            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(text,
                delegate()
                {
                    SingletonTemplate<BagService>.Singleton.reqUseItem(unlockData.item.id, 1);
                }
                , null, "确定", "取消", "提示");
            return;
        }
        if (unlockData is HeroAttributePopoData)
        {
            HeroAttributePopoData data = unlockData as HeroAttributePopoData;
            // Popos with t_isBuy of 0 can't be bought: their tip is shown with an empty confirm
            // action and the mall window is not opened.
            if (data.bean.t_isBuy == 0)
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(data.bean.t_dontBuyTips,
                    delegate()
                    {
                    }, null, "确定", "取消", "提示");
                return;
            }
        }
        // Everything else opens the mall purchase window for the selected entry's mall id.
        SingletonTemplate<WindowManager>.Singleton.open("WindowBuyHeroOnMall", new Hashtable() { { "id", unlockData.mallId } }, UILayout.Center, UILayer.Popup);
    }

    protected override void onShow()
    {
        base.onShow();
        int h = 0;
        // The window parameter, if given, is the hero id passed to the hero list; 0 otherwise.
        if (mWinParam != null)
        {
            h = (int)mWinParam;
        }
        // 获取新的属性值
        openPlayerPropertyWindow();
        // The decoration lists get their cells here, before the hero list; SelectHeroDef indexes
        // those cells, so they must exist by the time a hero is chosen.
        wingList.Init(this);
        decortateList.Init(this);
        popoList.Init(this);
        heroList.Init(new Hashtable() { { "heroId", h }, { "win", this } });
        reminId = CoroutineManager.Singleton.startCoroutine(ReminCountdown());
        CoroutineManager.Singleton.delayedCall(Time.deltaTime, PlayUIAnim);

    }

    private void PlayUIAnim()
    {
        mInterface.gameObject.SetActive(true);
    }

    public override void onClose()
    {
        // Sends the last hero's changed decorations before the base close runs.
        SendDressupData();
        base.onClose();
    }

    /// <summary>
    /// 改变英雄选择
    /// </summary>
    /// <param name="baseData"></param>
    public void ChangeSelectHero(HeroAttributeDataBase baseData)
    {
        HeroAttributeHeroData heroData = baseData as HeroAttributeHeroData;
        // At this point dressup still holds the previous hero's choices, so they are sent before
        // the new hero overwrites them.
        SendDressupData();
        Hashtable table = new Hashtable();
        table.Add("window", this);
        table.Add("heroData", heroData);
        // Skin list init selects a skin and so calls ChangeSelectSkin, which puts this hero into
        // dressup; SetDefDressup relies on that because its selections call UnlockSetting, which
        // reads dressup[Hero].
        skinList.Init(table);
        SetDefDressup(heroData);
        ShowReminTime();
    }

    /// <summary>
    /// 改变皮肤选择
    /// </summary>
    /// <param name="baseData"></param>
    public void ChangeSelectSkin(HeroAttributeDataBase baseData)
    {
        HeroAttributeSkinData skinData = baseData as HeroAttributeSkinData;
        int heroId = skinData.hero.heroBean.t_id;
        int skinId = skinData.skinBean.t_id;
        // An unowned hero is shown at level 1 with 0 experience.
        int level = 1;
        int exp = 0;
        if (skinData.hero.heroData != null)
        {
            exp = skinData.hero.heroData.exp;
            level = skinData.hero.heroData.level;
        }
        // 基础属性变化
        attributeInfo.SetBaseAttribute(heroId, level, exp);
        // 皮肤属性变化
        addAttributeMap[DecorateType.Skin] = skinData.skinBean.t_attributeId;
        // The stats panel gets the full list of add-attribute ids each time, not just the changed
        // one.
        SetAddAttribute();

        // 更新当前装饰,以令 按钮正常解锁
        dressup[DecorateType.Hero] = skinData.hero;
        dressup[DecorateType.Skin] = skinData;
        // 更新解锁信息(保证 切换时, 解锁物品的正确显示)
        UnlockSetting(DecorateType.Skin);

        heroPreview.SetHeroHead(heroId);
        heroPreview.SetHeroSkill(heroId);
        // Name and model follow the skin id, while head, skills and level follow the hero id.
        heroPreview.SetHeroName(skinId);
        heroPreview.ShowHeroModel(skinId, true);
        heroPreview.SetHeroLevel(heroId, exp, level);
        ShowReminTime();
    }

    /// <summary>
    /// 改变翅膀选择
    /// </summary>
    /// <param name="baseData"></param>
    public void ChangeSelectWing(HeroAttributeDataBase baseData)
    {
        HeroAttributeWingData wingData = baseData as HeroAttributeWingData;
        int wingAttr = 0;
        int wingId = 0;
        // The no-wing entry has no bean, so attribute id and model id both stay 0.
        if (wingData.bean != null)
        {
            wingAttr = wingData.bean.t_attributeId;
            wingId = wingData.bean.t_id;
        }
        addAttributeMap[DecorateType.Wing] = wingAttr;
        SetAddAttribute();

        // 更新当前装饰,以令 按钮正常解锁
        dressup[DecorateType.Wing] = wingData;
        // 更新解锁信息(保证 切换时, 解锁物品的正确显示)
        UnlockSetting(DecorateType.Wing);
        heroPreview.SetWingModel(wingId);
        ShowReminTime();
    }

    /// <summary>
    /// 改变装饰选择
    /// </summary>
    /// <param name="baseData"></param>
    public void ChangeSelectDecorate(HeroAttributeDataBase baseData)
    {
        HeroAttributeDecorateData wingData = baseData as HeroAttributeDecorateData;
        int wingId = 0;
        int addAttrId = 0;
        // A null bean leaves both the attribute id and the model id at 0.
        if (wingData.bean != null)
        {
            addAttrId = wingData.bean.t_attributeId;
            wingId = wingData.bean.t_id;
        }
        addAttributeMap[DecorateType.Decorate] = addAttrId;
        SetAddAttribute();

        // 更新当前装饰,以令 按钮正常解锁
        dressup[DecorateType.Decorate] = wingData;
        // 更新解锁信息(保证 切换时, 解锁物品的正确显示)
        UnlockSetting(DecorateType.Decorate);
        heroPreview.SetDecorateModel(wingId);
        ShowReminTime();
    }

    /// <summary>
    /// 改变泡泡选择
    /// </summary>
    /// <param name="baseData"></param>
    public void ChangeSelectPopo(HeroAttributeDataBase baseData)
    {
        HeroAttributePopoData wingData = baseData as HeroAttributePopoData;
        int popoId = 0;
        int addAttrId = 0;
        if (wingData.bean != null)
        {
            // The popo's attribute comes from its level table at the player's current level for
            // that popo, not from the popo bean itself.
            int level = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetPopoLevel(wingData.bean.t_id);
            t_bomb_levelBean levelBean = BeanFactory.getBombLevelBean(wingData.bean.t_id, level);
            addAttrId = levelBean.t_attributeId;
            popoId = wingData.bean.t_id;
        }
        addAttributeMap[DecorateType.Bomb] = addAttrId;
        SetAddAttribute();

        // 更新当前装饰,以令 按钮正常解锁
        dressup[DecorateType.Bomb] = wingData;
        // 更新解锁信息(保证 切换时, 解锁物品的正确显示)
        UnlockSetting(DecorateType.Bomb);
        heroPreview.SetPopoModel(popoId);
        ShowReminTime();
    }

    private void SetAddAttribute()
    {
        // Collects one value per map entry in enumeration order, zeros included.
        List<int> list = new List<int>();
        foreach (var item in addAttributeMap)
        {
            list.Add(item.Value);
        }
        attributeInfo.SetAddAttribute(list);
    }

    private void ShowReminTime()
    {
        // Checks decoration types cast from -1 through 3 in that order; the first chosen entry
        // with a positive remaining time is shown and becomes the one the countdown refreshes.
        for (int i = -1; i < 4; i++)
        {
            DecorateType type = (DecorateType)i;
            HeroAttributeDataBase data = null;
            if (dressup.TryGetValue(type, out data))
            {
                if (data.heroDataBase != null && data.heroDataBase.reminTime > 0)
                {
                    reminData = data.heroDataBase;
                    setGameobjectActive("obj_reminTime", true);
                    setText("txt_reminName", PlayerHero.DecorateTypeToName(type) + ":");
                    setText("txt_reminTime", reminData.GetCountdown());
                    return;
                }
            }
        }
        // No timed entry was found, so the panel is hidden.
        setGameobjectActive("obj_reminTime", false);
    }

    private IEnumerator ReminCountdown()
    {
        while (true)
        {
            // Ticks once per second until stopped in clearComponents.
            yield return new WaitForSeconds(1f);
            if (reminData != null)
            {
                setText("txt_reminTime", reminData.GetCountdown());
            }
        }
    }

    /// <summary>
    /// 解锁信息设置
    /// </summary>
    public void UnlockSetting(DecorateType lastType)
    {
        // Requires a hero entry in dressup; an unowned hero takes priority over anything else and
        // is offered for unlocking itself.
        HeroAttributeHeroData heroData = dressup[DecorateType.Hero] as HeroAttributeHeroData;
        if (heroData.heroData == null)
        {
            UnlockSetting(heroData.heroBean.t_name, heroData);
            return;
        }
        HeroAttributeDataBase data = null;
        // Next comes the type just changed, if that choice isn't owned; trial entries count as not
        // owned, so they end up here too.
        if (dressup.TryGetValue(lastType, out data) && !data.isHave && data != null)
        {
            UnlockSetting(data.GetName(), data);
            return;
        }
        // Last, an unowned skin: e.g. with an owned hero, an unowned skin and an owned wing just
        // picked, the skin is still shown for unlocking.
        if (dressup.TryGetValue(DecorateType.Skin, out data) && !data.isHave)
        {
            UnlockSetting(data.GetName(), data);
            return;
        }
        // Everything relevant is owned: the unlock panel is hidden and the button does nothing.
        getGameobject("obj_missing").SetActive(false);
        unlockData = null;
    }

    /// <summary>
    /// 数据填充
    /// </summary>
    /// <param name="name"></param>
    /// <param name="database"></param>
    private void UnlockSetting(string name, HeroAttributeDataBase database)
    {
        // Shows the unlock panel with the given name and makes this entry the target of
        // ClickUnlock.
        unlockData = database;
        getGameobject("obj_missing").SetActive(true);
        setText("txt_unlockName", name);
    }

    /// <summary>
    /// 设置各个列表默认状态
    /// </summary>
    /// <param name="data"></param>
    private void SetDefDressup(HeroAttributeHeroData data)
    {
        // Each call selects the hero's current decoration in its list, which in turn calls the
        // matching ChangeSelect method.
        wingList.SelectHeroDef(data);
        decortateList.SelectHeroDef(data);
        popoList.SelectHeroDef(data);
    }

    /// <summary>
    /// 发送装饰信息
    /// </summary>
    private void SendDressupData()
    {
        // Empty before any hero has been selected, so there is nothing to send.
        if (dressup.Count == 0)
        {
            return;
        }
        HeroAttributeHeroData heroData = dressup[DecorateType.Hero] as HeroAttributeHeroData;
        // 未拥有则不发送信息
        if (heroData.heroData == null)
        {
            return;
        }
        int heroId = heroData.heroBean.t_id;
        int decorateId = 0;
        // 泡泡 没有时, id默认为0
        // 其他 选中后, 必为拥有
        foreach (var item in dressup)
        {
            // The hero entry has no case and is skipped; every other type is only sent when the
            // choice is owned.
            switch (item.Key)
            {
                case DecorateType.Bomb:
                    HeroAttributePopoData popoData = item.Value as HeroAttributePopoData;
                    if (!popoData.isHave)
                    {
                        continue;
                    }
                    if (popoData.bean == null)
                    {
                        continue;
                    }
                    // The server is told only when the popo differs from the one the hero has, but
                    // the local default is set either way.
                    decorateId = popoData.bean.t_id;
                    if (heroData.heroData.bomb == null)
                    {
                        SendToServerMessage(heroId, item.Key, decorateId);
                    }
                    else
                    {
                        if (heroData.heroData.bomb.bean.t_id != decorateId)
                        {
                            SendToServerMessage(heroId, item.Key, decorateId);
                        }
                    }
                    SetHeroDefDressup(heroId, item.Key, decorateId);
                    break;
                case DecorateType.Skin:
                    HeroAttributeSkinData skinData = item.Value as HeroAttributeSkinData;
                    if (!skinData.isHave)
                    {
                        continue;
                    }
                    decorateId = skinData.skinBean.t_id;
                    // Skins are compared with the hero's current skin; both the server request and
                    // the local default happen only on a change.
                    if (heroData.heroData.curSkin.heroSkinId != decorateId)
                    {
                        SendToServerMessage(heroId, item.Key, decorateId);
                        SetHeroDefDressup(heroId, item.Key, decorateId);
                    }
                    break;
                case DecorateType.Wing:
                    HeroAttributeWingData wingData = item.Value as HeroAttributeWingData;
                    if (!wingData.isHave)
                    {
                        continue;
                    }
                    // The owned no-wing entry always sends id 0, even if the hero already wears no
                    // wing.
                    if (wingData.bean == null)
                    {
                        SendToServerMessage(heroId, item.Key, 0);
                        SetHeroDefDressup(heroId, item.Key, 0);
                        break;
                    }
                    decorateId = wingData.bean.t_id;
                    if (heroData.heroData.wing == null)
                    {
                        SendToServerMessage(heroId, item.Key, decorateId);
                    }
                    else
                    {
                        // E.g. the hero wears wing 5 and wing 7 is chosen: a request for 7 is
                        // sent; choosing 5 again sends nothing but still sets the local default.
                        if (heroData.heroData.wing.bean.t_id != decorateId)
                        {
                            SendToServerMessage(heroId, item.Key, decorateId);
                        }
                    }
                    SetHeroDefDressup(heroId, item.Key, decorateId);
                    break;
                case DecorateType.Decorate:
                    HeroAttributeDecorateData decorateData = item.Value as HeroAttributeDecorateData;
                    if (!decorateData.isHave)
                    {
                        continue;
                    }
                    // Same rules as wings: a null bean always sends 0, otherwise a request only
                    // goes out on a change.
                    if (decorateData.bean == null)
                    {
                        SendToServerMessage(heroId, item.Key, 0);
                        SetHeroDefDressup(heroId, item.Key, 0);
                        break;
                    }
                    decorateId = decorateData.bean.t_id;
                    if (heroData.heroData.decorate == null)
                    {
                        SendToServerMessage(heroId, item.Key, decorateId);
                    }
                    else
                    {
                        if (heroData.heroData.decorate.bean.t_id != decorateId)
                        {
                            SendToServerMessage(heroId, item.Key, decorateId);
                        }
                    }
                    SetHeroDefDressup(heroId, item.Key, decorateId);
                    break;
            }
        }
    }

    /// <summary>
    /// 发送服务器协议
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="type"></param>
    /// <param name="decorateId"></param>
    private void SendToServerMessage(int heroId, DecorateType type, int decorateId)
    {
        // The decoration type goes to the server as its integer value.
        SingletonTemplate<LoginService>.Singleton.reqDecorateHero(heroId, (int)type, decorateId);
    }

    // 设置默认
    private void SetHeroDefDressup(int heroId, DecorateType type, int id)
    {
        // Records the choice in the player's local hero data.
        SingletonTemplate<PlayerInfo>.Singleton.playerHero.SetHeroDefDressup(heroId, type, id);
    }
}
