/*
 * Drives the battle action panel: two skill buttons, a bomb button and a consumable item button,
 * with cooldown overlays and counters. Init wires the buttons, clears the overlays and loads the
 * main player's first two skills and the chosen item. Event handlers grey out skill icons when MP
 * is short and start a timeOver coroutine on the owning window to drain a cooldown overlay.
 * Item-use results update the stored count and start the item cooldown.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Message;

public class UIBattlingOpt : UIInterfaceItem
{
    Image imgCd1;
    Image imgCd2;
    Image imgCdItem;

    ActorPlayer mainPlayer;

    Image img_skillIcon1;
    Image img_skillIcon2;

    Skill skill1;
    Skill skill2;

    int skill1NeedMp;
    int skill2NeedMp;
    /// <summary>
    /// Item cooldown read from a global config entry and passed to timeOver as is, without the
    /// /1000 applied to skill cooldowns.
    /// </summary>
    int itemCd ;

    public UIBattlingOpt(UIInterface ins, BaseWindow win) : base(ins, win)
    {
    }

    public override void Init(object param)
    {
        addButtonListener("btnSkill1", useSkill1, true);
        addButtonListener("btnSkill2", useSkill2, true);
        addButtonListener("btnBoom", onBtnCreatBoom, true);
        addButtonListener("btnThrowItem", onBtnUseBattleItem, true);
        img_skillIcon1 = getComponent<Image>("img_skillIcon1");
        img_skillIcon2 = getComponent<Image>("img_skillIcon2");
        imgCd1 = getComponent<Image>("imgCd1");
        imgCd2 = getComponent<Image>("imgCd2");
        imgCdItem = getComponent<Image>("imgCditem");
        // Overlays start empty and don't catch clicks until a cooldown runs.
        setImgInit(imgCd1);
        setImgInit(imgCd2);
        setImgInit(imgCdItem);
        itemCd = BeanFactory.getGlobalBean(1110).t_int_param;
        SetSkllIcon();
    }
    private void setImgInit(Image img)
    {
        img.raycastTarget = false;
        img.fillAmount = 0;
    }

    private void SetSkllIcon()
    {
        mainPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        skill1 = mainPlayer.skillManager.GetSkillByIndex(0);
        skill2 = mainPlayer.skillManager.GetSkillByIndex(1);
        skill1NeedMp = skill1.mSkillBean.t_cost_mp;
        skill2NeedMp = skill2.mSkillBean.t_cost_mp;
        setImage("img_skillIcon1", skill1.mSkillBean.t_icon);
        setImage("img_skillIcon2", skill2.mSkillBean.t_icon);
        initCurPopAndItemNum(mainPlayer.mPropertyManager.getProperty(ActorPropertyType.PopNum));
        // The item button and its overlay show only when an item id is set and the count isn't
        // zero.
        getComponent<Image>("btnThrowItem").gameObject.SetActive(BattingData.useItemId>0 && BattingData.itemNum!=0);
        imgCdItem.gameObject.SetActive(BattingData.useItemId>0 && BattingData.itemNum!=0);
        // With no item chosen there is no item bean to load an icon from.
        if (BattingData.useItemId <= 0)
        {
            return;
        }
        t_itemBean bean = BeanFactory.getItemBean(BattingData.useItemId);
        setImage("img_itemIcon", bean.t_icon); 
    }

    public void popNumShow(int i)
    {
        setText("txtBoomNum", i.ToString());
    }
    private void useSkill1()
    {
        skill1.ReqUseSkill();
    }

    private void useSkill2()
    {
        skill2.ReqUseSkill();
    }

    public void setSkillCDAndState(BaseEvent e)
    {
        if (e == null)
        {
            return;
        }
        // Any skill id other than skill1's starts skill 2's cooldown; t_cooldown / 1000 turns,
        // e.g., 3000 into 3.
        int skillid = (int)e.Data;
        if (skill1.skillId == skillid)
        {
            baseWindow.startCoroutine(timeOver(1, skill1.mSkillBean.t_cooldown/ 1000));
        }
        else
        {
            baseWindow.startCoroutine(timeOver(2, skill2.mSkillBean.t_cooldown / 1000));
        }
    }
    public void setSkillMpState(BaseEvent e)
    {
        if (e == null)
        {
            return;
        }
        int mp = (int)e.Data;
        // Each icon greys out while the current MP is below that skill's cost.
        Tools.ImageGreyToggle(img_skillIcon1, mp < skill1NeedMp);
        Tools.ImageGreyToggle(img_skillIcon2, mp < skill2NeedMp);
    }
    /// <summary>
    /// Polls every 0.01 s and sets fillAmount to the share of the cooldown left, measured from the
    /// start time; e.g. 4 s total and 1 s elapsed gives 0.75. The overlay catches clicks while
    /// running and is cleared when time runs out. A coolTime of zero or less skips the loop and
    /// leaves fillAmount unchanged.
    /// </summary>
    IEnumerator timeOver(int index, float coolTime)
    {
        float allTime = coolTime;
        Image img = getIndexImage(index);
        img.raycastTarget = coolTime > 0;
        float nowTime = Time.time;
        while (coolTime > 0)
        {
            yield return new WaitForSeconds(0.01f);
            float tempTime = allTime - (Time.time - nowTime);
            float value = (tempTime) / (allTime);
            img.fillAmount = value;
            if (tempTime <= 0)
            {
                img.raycastTarget = false;
                img.fillAmount = 0;
                break;
            }
        }
        yield return null;
    }
    private Image getIndexImage(int index)
    {
        if (index == 1)
        {
            return imgCd1;
        }
        else if (index == 2)
        {
            return imgCd2;
        }
        // Any index other than 1 or 2 returns the item overlay.
        return imgCdItem;
    }

    // 丢炸弹
    private void onBtnCreatBoom()
    {
        // The bomb request is sent only when the player can move, but event 80001 is dispatched
        // either way.
        if(SingletonTemplate<PlayerManager>.Singleton.MainPlayer.isCanMove())
            SingletonTemplate<FightService>.Singleton.reqCreatBomm();
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(80001, null);
    }
    
    // 丢道具
    private void onBtnUseBattleItem()
    {
        // A zero count shows a tip instead of sending a request.
        if (BattingData.itemNum != 0)
            SingletonTemplate<FightService>.Singleton.reqBattleUesItem(BattingData.useItemId);
        else
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("道具数量不足,使用失败", 2);
    }

    public void refushItemNum(ResBattleUseItemRes res)
    {
        BattingData.itemNum = res.count;
        // The display is capped at 5, while BattingData.itemNum keeps the real count.
        if (res.count >= 5)
        {
            setText("txtItemNum", 5.ToString());
        }
        else
        {
            setText("txtItemNum", res.count.ToString());
        }
        playVoice(2005);
        // Starts the item cooldown on overlay 3.
        baseWindow.startCoroutine(timeOver(3, itemCd));
    }
    public void initCurPopAndItemNum(long popNum)
    {
        setText("txtBoomNum", popNum.ToString());
        if (BattingData.itemNum >= 5)
        {
            setText("txtItemNum", "5");
        }
        else
        {
            setText("txtItemNum", BattingData.itemNum.ToString());
        }
    }

    public void Hide(bool hide)
    {
        // Hiding deactivates the whole panel, which also stops drawing every overlay.
        mInterface.gameObject.SetActive(!hide);
    }
}
