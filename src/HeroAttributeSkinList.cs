/*
 * Builds the scrollable skin list for one hero and reports the chosen skin back to the window.
 * Init reads the hero's skin ids from its table bean and puts owned and trial skins ahead of the
 * rest. It creates one cell per skin, keyed in items by skin id, then selects the hero's default
 * skin, which immediately calls the window's ChangeSelectSkin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

/// <summary>
/// 画面解锁界面的 列表
/// </summary>
public class HeroAttributeSkinList : HeroAttributeListBase<HeroAttributeSkinListItem>
{
    public HeroAttributeSkinList(UIInterface ins)
        : base(ins)
    {
    }

    protected override DecorateType listType
    {
        get
        {
            return DecorateType.Skin;
        }
    }

    public override void Init(System.Object param)
    {
        items = new Dictionary<int, SampleCell>();
        // The param must be a Hashtable carrying the owning window under "window" and the hero
        // under "heroData".
        Hashtable hash = param as Hashtable;
        window = hash.HashToObject<WindowHeroAttribute>("window");

        HeroAttributeHeroData heroData = hash.HashToObject<HeroAttributeHeroData>("heroData");
        // Skin ids come from a ';'-separated string, e.g. "101;102;103" gives three ids; ids with
        // no skin bean are dropped below.
        int[] skins = heroData.heroBean.t_skinId.splitToIntArray(';');
        List<HeroAttributeSkinData> normarl = new List<HeroAttributeSkinData>();
        List<HeroAttributeSkinData> temp = new List<HeroAttributeSkinData>();
        Dictionary<int, Message.BagItem> skinui = SingletonTemplate<BagService>.Singleton.getSkinProbation();
        foreach (int t in skins)
        {
            t_skinBean skinBean = BeanFactory.getSkinBean(t);
            if (skinBean != null)
            {
                HeroAttributeSkinData skinData = new HeroAttributeSkinData(skinBean);
                skinData.hero = heroData;
                HeroSkinInfo heroSkin;
                SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetSkin(t, out heroSkin);
                // Ownership is checked first, so a skin that is both owned and on trial is listed
                // as owned.
                if (heroSkin != null)
                {
                    skinData.isHave = true;
                    skinData.heroDataBase = heroSkin;
                    temp.Add(skinData);
                }
                else if (skinui.ContainsKey(skinBean.t_id))
                {
                    skinData.isProbations = true;
                    skinData.item = skinui[skinBean.t_id];
                    temp.Add(skinData);
                }
                else
                {
                    normarl.Add(skinData);
                }
            }
        }
        // Owned and trial skins move to the front in their original order: with ids 101, 102, 103
        // where only 102 is owned, the list becomes 102, 101, 103.
        normarl.InsertRange(0, temp);
        GameObject cell = getGameobject("cel_hero");
        List<SampleCell> list = new List<SampleCell>();
        int defaultSelectIndex = 0;
        int index = 0;
        foreach (HeroAttributeSkinData s in normarl)
        {
            SampleCell s_item = SampleCell.create<HeroAttributeSkinListItem>(cell, window, null, s, onSelectItem);
            list.Add(s_item);
            // The default skin is only looked for when the hero is owned; otherwise index 0 is
            // selected.
            if (s.hero.heroData != null)
            {
                if (s.isDefSkin())
                {
                    defaultSelectIndex = index;
                }
            }
            index++;
            // Dictionary.Add throws on a repeated key, so each skin id may appear only once in the
            // hero's skin string.
            items.Add(s.skinBean.t_id, s_item);
        }
        SampleGridVerticalContainer container = mInterface.GetComponent<SampleGridVerticalContainer>();
        container.setDatas(list);
        container.display();

        if (list.Count > 0)
        {
            container.goToIndex(defaultSelectIndex);
            SelectHeroCallback(list[defaultSelectIndex].GetCellUI<HeroAttributeSkinListItem>());
        }
    }

    /// <summary>
    /// Keeps a single selection: reselecting the current item does nothing, otherwise the previous
    /// item is unselected before the new one is selected and sent to the window.
    /// </summary>
    protected override void SelectHeroCallback(HeroAttributeItemBase item)
    {
        if (curSelectItem != null)
        {
            if (curSelectItem.Equals(item))
            {
                return;
            }
            curSelectItem.UnSelect();
        }
        item.Select();
        curSelectItem = item;
        window.ChangeSelectSkin(item.data);
    }
}
