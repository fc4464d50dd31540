/*
 * Builds the panels of a bomb upgrade screen: a main item showing one selected bean's stars,
 * material slots and unlock/craft button; a description panel; and a map of unlockable entries
 * placed on a grid with connecting lines. Each panel keeps a list-based pool of clones of a hidden
 * template child. A refresh reuses entries by index, clones a new one when the list is too short,
 * and hides the surplus. Selecting a map entry dispatches event 500001 with that entry's bean, and
 * the window passes it to Init on the main item and the description panel. Levels, unlock state
 * and owned item counts are read from PopoLevelupData and BagService when each part is redrawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

/// <summary>
/// Main item for one bean. SetSmelt and SetButtonState set the flags below, and OnClickOpt reads
/// them later, so a click only sends the request that the last drawn state allows.
/// </summary>
public class UIMainPopoItem : UIInterfaceItem{
    //解锁当前popo
    private bool isUnlock;
    //可否解锁当前popo
    private bool isCanUnlock;
    //槽里的材料数是否满足升级popo
    private bool isCanLevelUp;
    //老的等级
    private int popoOldLevel;

    //星
    private UIInterface star;
    /// <summary>
    /// Star views pooled by index. CreateSatr fills and hides them, and SetStar lights the first
    /// level entries.
    /// </summary>
    private List<UIMainPopoItemStar> starList;
    /// <summary>
    /// Degrees between neighbouring stars. CreateSatr spreads the stars symmetrically around zero
    /// with this step.
    /// </summary>
    private const int STARANGLE=25;
    //槽
    private List<UIPopoLevelUpSmelt> smeltItems;
    /// <summary>
    /// Template for material slots. Its name differs from the star template's only in letter case.
    /// </summary>
    private UIInterface smeltIns;
    

    /// <summary>
    /// Set by Init with `as`, so a param of another type leaves this null.
    /// </summary>
    public t_bombBean bean { get; private set; }
    public t_bomb_levelBean levelBean { get; private set; }

    public UIMainPopoItem(UIInterface ins) : base(ins)
    {
        // Both templates are found once here. Every later star and slot is an Instantiate clone of
        // one of them.
        star=getComponent<UIInterface>("ins_item");
        smeltIns=getComponent<UIInterface>("ins_Item");
        // Templates are hidden so that only clones show. Instantiate copies the inactive state, so
        // GetSatr and GetSmeltItem must activate each clone they return.
        if (star.gameObject.activeSelf) star.gameObject.SetActive(false);
        if (smeltIns.gameObject.activeSelf) smeltIns.gameObject.SetActive(false);
        starList = new List<UIMainPopoItemStar>();
        smeltItems = new List<UIPopoLevelUpSmelt>();
        addButtonListener("btn_opt", OnClickOpt);
    }

    /// <summary>
    /// Records the level at selection time in popoOldLevel, so a later SetStar can detect that the
    /// level rose and play the sound.
    /// </summary>
    public override void Init(object param)
    {
        bean=param as t_bombBean;
        int popoLevel = PopoLevelupData.Singleton.GetPopoLevel(bean.t_id);
        popoOldLevel = popoLevel;
        // SetInfo builds the stars before lighting them and builds the slots before the button,
        // because SetButtonState reads the isCanLevelUp value that SetSmelt computes.
        SetInfo();
    }

    void SetInfo()
    {
        setText("txt_bombName", bean.name);
        setImage("img_bombIcon", bean.t_icon);
        CreateSatr();
        SetStar();
        SetSmelt();
        SetButtonState();
        
    }

    /// <summary>
    /// Clones a template and passes the template's transform to setParentReset.
    /// </summary>
    UIInterface CreateIns(UIInterface ins)
    {
        UIInterface item = GameObject.Instantiate(ins);
        item.transform.setParentReset(ins.transform);
        return item;
    }

    /// <summary>
    /// 创建星星
    /// </summary>
    void CreateSatr()
    {
        int maxLevel = bean.t_maxLevel;
        // Starting angle, using integer maths. For maxLevel 5 it is -(4*25)/2 = -50, so the stars
        // get 50, 25, 0, -25, -50. For maxLevel 4 it is -75/2 = -37, which gives 37, 12, -13, -38.
        int angle = -(maxLevel-1) * STARANGLE / 2;
        for (int i = 0; i < maxLevel; i++)
        {
            UIMainPopoItemStar starItem = GetSatr(i);
            starItem.SetAngle(-(angle + i*STARANGLE));
            // Every star starts unlit, and SetStar then lights the earned ones. A freshly created
            // star already has isStar false, so this call leaves its template image unchanged.
            starItem.SetStar(false);
        }
        // Hides stars left over from an earlier bean with a higher t_maxLevel.
        if (maxLevel < starList.Count)
        {
            for(int i=maxLevel;i<starList.Count;i++)
            {
                starList[i].Hide();
            }
        }
    }
    //从池里获取星星
    UIMainPopoItemStar GetSatr(int index)
    {
        // Reuses the star at index if it exists, otherwise clones and appends one. Callers pass
        // indexes in order from 0, so the list grows by one at a time.
        UIMainPopoItemStar item = null;
        if (index >= starList.Count)
        {
            item = new UIMainPopoItemStar(CreateIns(star));
            starList.Add(item);
        }
        else
        {
            item=starList[index];
        }
        item.Show();
        return item;
    }
    //设置等级里的星
    void SetStar()
    {
        // Lights stars 0 to level-1. starList must already hold at least level entries, which
        // CreateSatr provides while the level does not exceed t_maxLevel.
        int level = PopoLevelupData.Singleton.GetPopoLevel(bean.t_id);
        for (int i = 0; i < level; i++)
        {
            starList[i].SetStar(true);
        }
        // popoOldLevel is only written in Init, so the comparison is against the level recorded
        // when this bean was selected.
        if (popoOldLevel < level)
        {
            playVoice(2046);
        }
    }
    //设置槽
    void SetSmelt()
    {
        // Each entry is an item id and a required count, passed to SetInfo as propsId and
        // propsCount.
        List<int[]> smeltInfo = PopoLevelupData.Singleton.GetSmelt(bean);
        int count = smeltInfo.Count;
        // With no slots the method returns here. Slot visibility and isCanLevelUp keep their
        // values from the last draw.
        if (count == 0) return;
        // Slots are spread evenly around a circle. For 4 slots the angles are 0, 90, 180, 270. For
        // 2 slots they are 0, 180. For 3 slots the step is 120 and the -90 shift below gives -90,
        // 30, 150.
        int angle = 360 / count;
        // Starts true, and any slot without enough items clears it. The craft button and
        // OnClickOpt depend on the result.
        isCanLevelUp = true;
        for (int i = 0; i < count; i++)
        {
            UIPopoLevelUpSmelt smeltItem = GetSmeltItem(i);
            int[] info = smeltInfo[i];
            int tempangle = angle * i;
            if (count == 3)
            {
                tempangle -= 90;
            }
            // The two background names are chosen by slot index. isHave is only valid after this
            // SetInfo call, which is why it is checked on the next line.
            smeltItem.SetInfo(info[0], info[1],tempangle, GetSmeltBg(i),GetPropsBg(i));
            if (!smeltItem.isHave) isCanLevelUp = false;
        }
        if (count < smeltItems.Count)
        {
            for(int i = count; i < smeltItems.Count; i++)
            {
                smeltItems[i].SetActive(false);
            }
        }

    }
    
    /// <summary>
    /// 使用对象池获取合成材料
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    UIPopoLevelUpSmelt GetSmeltItem(int index)
    {
        UIPopoLevelUpSmelt item = null;
        // New slots become the first sibling, so they are drawn beneath the siblings that come
        // after them.
        if (index >= smeltItems.Count)
        {
            UIInterface ins = CreateIns(smeltIns);
            item = new UIPopoLevelUpSmelt(ins);
            smeltItems.Add(item);
            ins.transform.SetAsFirstSibling();
        }
        else
        {
            item = smeltItems[index];
        }
        item.SetActive(true);
        return item;
    }
    //获取材料框背景
    string GetSmeltBg(int index)
    {
        // The default equals case 0, so any index outside 0 to 3 reuses the first background.
        string bg="ppsj_d_lv";
        switch(index)
        {
            case 0:
                bg = "ppsj_d_lv";
                break;
            case 1:
                bg = "ppsj_d_hu";
                break;
            case 2:
                bg = "ppsj_d_la";
                break;
            case 3:
                bg = "ppsj_d_ho";
                break;
        }
        return bg;
    }
    //获取材料道具底
    string GetPropsBg(int index)
    {
        // Same per-index choice as GetSmeltBg, with index 0's image as the fallback.
        string bg= "ppsj_td_lv";
        switch (index)
        {
            case 0:
                bg = "ppsj_td_lv";
                break;
            case 1:
                bg = "ppsj_td_hu";
                break;
            case 2:
                bg = "ppsj_td_la";
                break;
            case 3:
                bg = "ppsj_td_ho";
                break;
        }
        return bg;
    }
    //设置解锁，升级按钮
    void SetButtonState()
    {
        // Chooses between three states. At max level it shows a tip and hides the button and cost.
        // While locked, the label and look depend on PopoIsUnlock. When unlocked, they depend on
        // isCanLevelUp, and the cost comes from GetBombLevelBean.
        Image btn_opt = getComponent<Image>("btn_opt");
        int popoLevel=PopoLevelupData.Singleton.GetPopoLevel(bean.t_id);
        GameObject Name1 = getGameobject("txt_optName");
        GameObject Name2 = getGameobject("txt_optName_Gray");
        GameObject MaxLevel= getGameobject("txt_maxLevelTips");
        int tempPopoLevel = PopoLevelupData.Singleton.GetPopoLevel(bean.t_id);
        int tempPopoMaxLevelY = bean.t_maxLevel;
        
        // At or above t_maxLevel the button is hidden and the method returns before isUnlock and
        // isCanUnlock are updated.
        if (tempPopoLevel >= tempPopoMaxLevelY)
        {
            setGameobjectActive("obj_maxLevelTips", true);
            setGameobjectActive("btn_opt", false);
            setGameobjectActive("txt_coinMoney", false);
            return;
        }
        else
        {
            setGameobjectActive("obj_maxLevelTips", false);
            setGameobjectActive("btn_opt", true);
        }

        // Level 0 means the bean is not yet unlocked.
        isUnlock = popoLevel != 0;
        if (!isUnlock)
        {
            // A true result means the unlock conditions are met. The normal label, full alpha and
            // isCanUnlock are then used. Otherwise the gray label and 0.9 alpha are shown.
            bool isContain = PopoLevelupData.Singleton.PopoIsUnlock(bean);
            if (!isContain)
            {
                Name1.SetActive(false);
                Name2.SetActive(true);
                btn_opt.color = new Color(1f, 1f, 1f, 0.9f);
                setText("txt_optName_Gray", "解 锁");
                isCanUnlock = false;
            }
            else
            {
                Name1.SetActive(true);
                Name2.SetActive(false);
                btn_opt.color = new Color(1f, 1f, 1f, 1f);
                setText("txt_optName", "解 锁");
                isCanUnlock = true;
            }
            getGameobject("txt_coinMoney").SetActive(false);
        }
        else
        {
            // Name1 is the normal label and Name2 the gray one. Exactly one is active, together
            // with alpha 1 or 0.9.
            if (isCanLevelUp)
            {
                Name1.SetActive(true);
                Name2.SetActive(false);
                setText("txt_optName", "合 成");
                btn_opt.color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                Name1.SetActive(false);
                Name2.SetActive(true);
                setText("txt_optName_Gray", "合 成");
                btn_opt.color = new Color(1f, 1f, 1f, 0.9f);
            }
            levelBean = PopoLevelupData.Singleton.GetBombLevelBean(bean.t_id);
            getGameobject("txt_coinMoney").SetActive(true);
            // Shows the amount and the currency icon from the level bean that matches the current
            // level.
            setText("txt_coinMoney",levelBean.coin_count.ToString());
            setImage("img_coinMoney", PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType)levelBean.coin_type));
        }
    }

    /// <summary>
    /// Sends a request only when the drawn state allows it and changes nothing locally. The display
    /// updates when the window receives event 500002 or 500003 and calls UnlockPopo or PopoLevelUp.
    /// </summary>
    void OnClickOpt()
    {
        if (isUnlock)
        {
            if (isCanLevelUp)
            {
                BombService.Singleton.reqSmelt(bean.t_id);
            }
        }
        else
        {
            if(isCanUnlock)
            {
                BombService.Singleton.reqOpenBombLock(bean.t_id);
            }
        }
    }
    /// <summary>
    /// 收到解锁响应
    /// </summary>
    public void UnlockPopo(int bombId)
    {
        // Responses for other beans are ignored. A full SetInfo also rebuilds the star layout.
        if (bean.t_id != bombId) return;
        SetInfo();
    }
    /// <summary>
    /// Refreshes stars, slots and button for the current bean without rebuilding the star layout.
    /// </summary>
    public void PopoLevelUp(int bombId)
    {
        SetStar();
        SetSmelt();
        SetButtonState();
        SetButtonState();
    }
}

/// <summary>
/// One star in the fan. It is rotated by SetAngle and toggles between lit and unlit images.
/// </summary>
public class UIMainPopoItemStar : UIInterfaceItem
{
    /// <summary>
    /// The last image state that was applied, so SetStar skips repeated setImage calls. It starts
    /// false.
    /// </summary>
    bool isStar;
    public UIMainPopoItemStar(UIInterface ins) : base(ins)
    {
    }

    public void Hide()
    {
        if (mInterface.gameObject.activeSelf) mInterface.gameObject.SetActive(false);
    }
    public void Show()
    {
        if (!mInterface.gameObject.activeSelf) mInterface.gameObject.SetActive(true);
    }

    public void SetAngle(int angle)
    {
        // Rotates the star around the z axis only, which fans it out within the UI plane.
        mInterface.transform.localEulerAngles=new Vector3(0, 0, angle);
    }

    //设置星星,满足条件为true，反之
    public void SetStar(bool b)
    {
        if (b == isStar) return;
        isStar = b;
        if (!b)
        {
            setImage("img_star", "ppsj_wjx");
        }
        else
        {
            setImage("img_star", "hylb-tb03");
        }
    }
}

/// <summary>
/// Right-hand description of the selected bean. It shows the effect text once the bean is unlocked,
/// and the list of unlock conditions while it is not.
/// </summary>
public class UIPopoLevelUpDesc : UIInterfaceItem{
    /// <summary>
    /// Pooled condition rows, reused by index in the same way as the main item's pools.
    /// </summary>
    List<UIPopoLevelUpUnLockDesc> unlockDescs;
    UIInterface unlockDescIns;
    t_bombBean bean;
    public UIPopoLevelUpDesc(UIInterface ins) : base(ins)
    {
        unlockDescIns = getComponent<UIInterface>("ins_Limititem");
        unlockDescs = new List<UIPopoLevelUpUnLockDesc>();
        if (unlockDescIns.gameObject.activeSelf) unlockDescIns.gameObject.SetActive(false);
    }

    public override void Init(object param)
    {
        bean = param as t_bombBean;
        SetInfo();
    }

    /// <summary>
    /// Both optional sections are hidden first, and then the one that matches the level is shown
    /// again.
    /// </summary>
    void SetInfo()
    {
        setText("txt_popoName", bean.name);
        setText("txt_popoDesc",bean.t_desc);
        int level = PopoLevelupData.Singleton.GetPopoLevel(bean.t_id);
        getGameobject("obj_popoLevelLimit").SetActive(false);
        getGameobject("txt_attribute").SetActive(false);
        if (level != 0)
        {
            // The level bean id is t_id * 100 + level. For example, t_id 12 at level 3 gives 1203.
            t_bomb_levelBean levelBean= BeanFactory.getBombLevelBean(bean.t_id * 100 + level);
            setText("txt_attribute",levelBean.t_attributeDesc);
            setText("txt_attName", "提升效果");
            getGameobject("txt_attribute").SetActive(true);

        }
        else
        {
            setText("txt_attName", "解锁条件");
            getGameobject("obj_popoLevelLimit").SetActive(true);
            SetUnlockDesc();
        }
    }

    void SetUnlockDesc()
    {
        // Each entry is a bean id and the level it must reach, passed to SetInfo in that order.
        List<int[]> unlockInfo = PopoLevelupData.Singleton.GetPopoUnlockDesc(bean);
        for (int i = 0; i < unlockInfo.Count; i++)
        {
            UIPopoLevelUpUnLockDesc item = GetUnlockDesc(i);
            int[] info = unlockInfo[i];
            item.SetInfo(info[0], info[1]);
        }
        // Hides condition rows left over from a bean that had more conditions.
        if (unlockInfo.Count < unlockDescs.Count)
        {
            for (int i = unlockInfo.Count; i < unlockDescs.Count; i++)
            {
                unlockDescs[i].SetActive(false);
            }
        }
    }

    UIPopoLevelUpUnLockDesc GetUnlockDesc(int index)
    {
        UIPopoLevelUpUnLockDesc item = null;
        // Clones a new row only when index reaches the list size. Callers pass indexes in order
        // from 0.
        if (index >= unlockDescs.Count)
        {
            item = new UIPopoLevelUpUnLockDesc(CreateIns());
            unlockDescs.Add(item);
        }
        else
        {
            item = unlockDescs[index];
        }
        item.SetActive(true);
        return item;
    }

    UIInterface CreateIns()
    {
        UIInterface item = GameObject.Instantiate(unlockDescIns) as UIInterface;
        item.transform.setParentReset(unlockDescIns.transform);
        return item;
    }

    /// <summary>
    /// 刷新当前界面显示
    /// </summary>
    public void UpdatePopoDesc(int bombId)
    {
        // Refreshes only when the event's bomb id matches the bean on display.
        if (bean.t_id != bombId) return;
        SetInfo();
    }
}

/// <summary>
/// One material slot. isHave records whether the bag holds enough of the item and is read by
/// UIMainPopoItem after SetInfo.
/// </summary>
public class UIPopoLevelUpSmelt:UIInterfaceItem
{
    public bool isHave;
    public UIPopoLevelUpSmelt(UIInterface ins) : base(ins)
    {

    }

    public void SetInfo(int propsId,int propsCount,float angle,string sb,string pb)
    {
        setImage("img_bg", sb);
        setImage("img_propsBg", pb);
        // The slot is rotated to its place on the circle, and the item background gets the
        // opposite angle so that it stays upright on screen.
        mInterface.transform.localEulerAngles = new Vector3(0, 0, angle);
        getGameobject("img_propsBg").transform.localEulerAngles =new Vector3(0, 0, -angle);
        t_itemBean mBean=BeanFactory.getItemBean(propsId);
        setText("txt_bombName", mBean.t_name);
        setImage("img_props", mBean.t_icon);
        // Owned count from the bag. For example, 3 owned of 5 needed shows "3/5" in txt_count and
        // isHave is false. 5 or more shows in txt_count1 and isHave is true.
        int count = BagService.Singleton.getItemNum(propsId);
        isHave=count>= propsCount;
        // Both count texts are hidden first, so only the one for the current state stays visible.
        getGameobject("txt_count").SetActive(false);
        getGameobject("txt_count1").SetActive(false);
        if (!isHave)
        {
            getGameobject("txt_count").SetActive(true);
            setText("txt_count", count + "/" + propsCount);
        }
        else
        {
            getGameobject("txt_count1").SetActive(true);
            setText("txt_count1", count + "/" + propsCount);
        }
    }
}

/// <summary>
/// One unlock condition row: another bean must reach a given level.
/// </summary>
public class UIPopoLevelUpUnLockDesc : UIInterfaceItem
{
    public UIPopoLevelUpUnLockDesc(UIInterface ins) : base(ins)
    {

    }

    public void SetInfo(int unlockBombid, int unlockBombLevel)
    {
        t_bombBean bean=BeanFactory.getBombBean(unlockBombid);
        setText("txt_desc", string.Format("{0}达到{1}星", bean.name, unlockBombLevel));
        int popoLevel=PopoLevelupData.Singleton.GetPopoLevel(unlockBombid);
        // The condition is met when the other bean's current level is at least the required level.
        // Unmet rows fade to 0.6 alpha. The instance root must carry a CanvasGroup.
        bool b = unlockBombLevel <= popoLevel;
        getGameobject("obj_select").SetActive(b);
        float alpha = b ? 1f : 0.6f;
        mInterface.GetComponent<CanvasGroup>().alpha = alpha;
    }
}

/// <summary>
/// Unlock map for one tab. Entries come from a tree of PopoUnlockLineData and are placed on a grid.
/// Connector lines come from JSON in the unlock bean. Selection moves a frame and broadcasts the
/// chosen bean.
/// </summary>
public class UIPopoUnlockMap : UIInterfaceItem {
    PopoUnlockData unlockData;
    List<UIPopoUnlockMapItem> items;
    UIInterface item;
    List<RectTransform> lines;
    List<RectTransform> lines1;
    RectTransform img_line;
    RectTransform img_line1;
    RectTransform rect_select;
    /// <summary>
    /// Grid cell size in UI units. CreateItem multiplies index and line by these values.
    /// </summary>
    const int UNITW= 138;     //单元宽度
    const int UNITH= 135;     //单元高度

    /// <summary>
    /// Counts of pooled entries used in the current draw. They are reset in SetInfo, and the
    /// entries beyond them are hidden afterwards.
    /// </summary>
    int itemCount;
    int lineCount;
    int line1Count;
    /// <summary>
    /// The entry selected by default after a redraw: the first one found on the highest line.
    /// </summary>
    UIPopoUnlockMapItem lastItem;
    UIPopoUnlockMapItem lastSelectItem;

    /// <summary>
    /// Maps bean id to entry so UnlockPopo can refresh one entry. It is rebuilt on each SetInfo.
    /// </summary>
    Dictionary<int, UIPopoUnlockMapItem> curPopoMap;

    //当前可解锁的链表集合
    List<PopoUnlockLineData> links; 

    public UIPopoUnlockMap(UIInterface ins) : base(ins) {
        item = getComponent<UIInterface>("ins_item");
        items = new List<UIPopoUnlockMapItem>();
        lines = new List<RectTransform>();
        lines1 = new List<RectTransform>();
        if (item.gameObject.activeSelf) item.gameObject.SetActive(false);
        img_line = getComponent<RectTransform>("img_line");
        img_line1 = getComponent<RectTransform>("img_line1");
        rect_select = getComponent<RectTransform>("obj_select");
    }

    public override void Init(object param) {
        unlockData = param as PopoUnlockData;
        SetInfo();
    }

    /// <summary>
    /// Counters and lookups are reset before the recursive build. SetLine then uses the line pools,
    /// unused pooled objects are hidden, and lastItem is selected.
    /// </summary>
    void SetInfo() {
        itemCount = 0;
        line1Count = 0;
        lineCount = 0;
        links = new List<PopoUnlockLineData>();
        lastItem = null;
        lastSelectItem = null;
        curPopoMap = new Dictionary<int, UIPopoUnlockMapItem>();

        foreach (var link in unlockData.linkDatas) {
            CreateItem(link);
        }
        SetLine();
        //关闭多余的显示对象
        if (itemCount<items.Count) {
            for (int i = itemCount; i < items.Count; i++) {
                items[i].Hide();
            }
        }
        if (lineCount < lines.Count)
        {
            for (int i = lineCount; i < lines.Count; i++)
            {
                GameObject go = lines[i].gameObject;
                if (go.activeSelf) go.SetActive(false);
            }
        }
        if (line1Count<lines1.Count)
        {
            for (int i = line1Count; i < lines1.Count; i++)
            {
                GameObject go = lines1[i].gameObject;
                if (go.activeSelf) go.SetActive(false);
            }
        }
        OnSelectItem(lastItem);
    }

    /// <summary>
    /// Depth-first walk. Each new node takes the next pooled entry, and its children in linkIndex
    /// are visited after it. Two different nodes with the same bean id make Dictionary.Add throw.
    /// </summary>
    void CreateItem(PopoUnlockLineData link) {
        if (links.Contains(link)) return;
        links.Add(link);
        UIPopoUnlockMapItem mItem = GetUnlockItem(itemCount++);
        mItem.SetInfo(link, OnSelectItem);
        mItem.Show();
        curPopoMap.Add(mItem.Data.bean.t_id, mItem);
        // The comparison is strict, so among entries on the same highest line the first one
        // visited stays selected.
        if (lastItem == null)
        {
            lastItem = mItem;
        }
        else if (lastItem.Data.line < link.line)
        {
            lastItem = mItem;
        }
        var x = UNITW * link.index;
        var y = UNITH * link.line;
        mItem.SetPosition(new Vector3(x, y+11, 0));
        if (link.linkIndex == null) return;
        foreach (PopoUnlockLineData child in link.linkIndex) {
            CreateItem(child);
        }
    }

    UIPopoUnlockMapItem GetUnlockItem(int index) {
        // Grows the pool by one when index equals its size, which is always the case here because
        // itemCount only increments.
        if (items.Count <= index) {
            var insItem = CreateIns();
            UIPopoUnlockMapItem mItem = new UIPopoUnlockMapItem(insItem);
            items.Add(mItem);
        }
        return items[index];
    }

    UIInterface CreateIns() {
        UIInterface tempItem = GameObject.Instantiate(item);
        tempItem.transform.setParentReset(item.transform);
        return tempItem;
    }

    //摆放连线
    void SetLine() {
        // t_line holds JSON with an "Items" array. Each item has lineType, angle, pos and size. If
        // parsing returns null, no lines are used, and SetInfo hides all pooled lines.
        var line = MiniJsonExtensions.ToHashtable(unlockData.unlockBean.t_line);
        if(line == null) {
            Debug.LogError("SetLine null");
            return;
        }
        // The locals items and item here shadow the fields with the same names.
        var items = HashtableExtensions.HashToHashArr(line, "Items");
        foreach(var item in items) {
            var lineType = HashtableExtensions.HashToInt(item, "lineType");
            var angle = HashtableExtensions.HashToVec3(item, "angle");
            var pos = HashtableExtensions.HashToVec3(item, "pos");
            var size = HashtableExtensions.HashToVec2(item, "size");
            RectTransform newLine = null;
            // lineType 0 takes a straight line from the img_line pool. Any other value takes a
            // curved line from the img_line1 pool.
            if (lineType==0)
            {
                newLine=GetStrLine();               
            }
            else
            {
                newLine = GetCurvedLine();             
            }
            newLine.anchoredPosition3D = pos;
            newLine.sizeDelta = size;
            newLine.localEulerAngles = angle;
        }
    }

    //获取直线
    RectTransform GetStrLine()
    {
        // Same pool pattern as the entries: clone when the counter reaches the list size, then
        // hand out the entry at the counter and advance it.
        if (lines.Count <= lineCount)
        {
            lines.Add(CreateLine(img_line));
        }
        RectTransform line = lines[lineCount++];
        if (!line.gameObject.activeSelf)
        {
            line.gameObject.SetActive(true);
        }
        return line;
    }
    //获取弧线
    RectTransform GetCurvedLine()
    {
        if (lines1.Count <= line1Count)
        {
            lines1.Add(CreateLine(img_line1));
        }
        RectTransform line = lines1[line1Count++];
        if (!line.gameObject.activeSelf)
        {
            line.gameObject.SetActive(true);
        }
        return line;
    }

    /// <summary>
    /// Clones a line template and passes the template's transform to setParentReset.
    /// </summary>
    RectTransform CreateLine(RectTransform line)
    {
        RectTransform line_item = GameObject.Instantiate(line);
        line_item.transform.setParentReset(line);
        return line_item;
    }

    void OnSelectItem(UIPopoUnlockMapItem item) {
        if (lastSelectItem != null) {
            // Selecting the data that is already selected does nothing, so the event is not sent
            // again.
            if (item.Data.Equals(lastSelectItem.Data)) return;
            lastSelectItem.Unselect();
        }
        item.Select();
        lastSelectItem = item;
        rect_select.anchoredPosition3D = item.GetItemPosition();
        // Moving the frame to the last sibling draws it above the entries.
        rect_select.SetAsLastSibling();
        // WindowPopoLevelup handles 500001 by calling Init on the main item and the description
        // panel with this bean.
        GED.Singleton.ED.dispatchEvent(500001, item.Data.bean);
    }

    /// <summary>
    /// 收到解锁响应
    /// </summary>
    public void UnlockPopo(int bombId)
    {
        UIPopoUnlockMapItem item = null;
        // Bean ids that are not on the current tab's map are ignored.
        if (!curPopoMap.TryGetValue(bombId, out item)) return;
        item.UnlockPopo();
    }
}

/// <summary>
/// One map entry. It shows the bean's icon, background and a mask while locked, and reports clicks
/// to the map.
/// </summary>
public class UIPopoUnlockMapItem : UIInterfaceItem {

    public PopoUnlockLineData Data;
    Action<UIPopoUnlockMapItem> onSelect;

    public UIPopoUnlockMapItem(UIInterface ins) : base(ins){
        // The click listener is added once here. SetInfo only replaces the callback, so reusing
        // the entry across tabs does not add listeners.
        getComponent<Button>().onClick.AddListener(OnClick);
    }

    public void SetInfo(PopoUnlockLineData data,Action<UIPopoUnlockMapItem> onSelect) {
        Data = data;
        this.onSelect = onSelect;
        SetContent();
    }

    void SetContent() {
        int level = PopoLevelupData.Singleton.GetPopoLevel(Data.bean.t_id);
        // The mask is visible while the bean's level is 0, meaning it is not unlocked.
        getGameobject("obj_mask").SetActive(level==0 ? true:false);
        setImage("img_icon", Data.bean.t_icon);
        setImage("img_bg", Data.bean.t_bg_icon);
    }

    public void SetPosition(Vector3 pos) {
        mInterface.GetComponent<RectTransform>().anchoredPosition3D = pos;
    }

    public void Hide() {
        if (mInterface.gameObject.activeSelf) mInterface.gameObject.SetActive(false);
    }
    public void Show() {
        if (!mInterface.gameObject.activeSelf) mInterface.gameObject.SetActive(true);
    }

    public void Unselect() {

    }

    public void Select() {

    }

    void OnClick() {
        onSelect(this);
    }
    /// <summary>
    /// 刷新解锁状态显示
    /// </summary>
    public void UnlockPopo()
    {
        SetContent();
    }

    public Vector3 GetItemPosition() {
        return mInterface.GetComponent<RectTransform>().anchoredPosition3D;
    }
}
