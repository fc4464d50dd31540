/*
 * Builds the wing list and keeps its selection in step with the window. Init lays out a fixed
 * order: one owned entry with no wing, the player's owned wings, wings on trial from the bag, then
 * every remaining wing from the table container. Cells and their beans are kept in two parallel
 * lists, so SelectHeroDef can turn a hero's equipped wing into a cell index. Selecting a cell
 * calls the window's ChangeSelectWing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
using Data.Containers;

/// <summary>
/// 翅膀解锁界面的 列表
/// </summary>
public class HeroAttributeWingList : HeroAttributeListBase<HeroAttributeWingListItem>
{
    private List<SampleCell> cellList;
    /// <summary>
    /// Same order and length as cellList, with null at index 0 for the no-wing entry.
    /// </summary>
    private List<t_wingBean> beans;
    public HeroAttributeWingList(UIInterface ins)
        : base(ins)
    {
    }

    protected override DecorateType listType
    {
        get
        {
            return DecorateType.Wing;
        }
    }

    public override void Init(System.Object param)
    {
        base.Init(param);
        beans = new List<t_wingBean>();
        List<t_wingBean> newWings = new List<t_wingBean>();
        newWings.AddRange(GameDataManager.Instance.t_wingContainer.getList());
        List<HeroAttributeWingData> wings = new List<HeroAttributeWingData>();
        // The no-wing entry is marked owned, so choosing it never asks for unlocking and lets the
        // window send wing id 0.
        HeroAttributeWingData defaultData = new HeroAttributeWingData(null);
        defaultData.isHave = true;
        wings.Add(defaultData);
        Dictionary<int, Message.BagItem> skinui = SingletonTemplate<BagService>.Singleton.getWingProbation();
        foreach (KeyValuePair<int, WingData> item in SingletonTemplate<PlayerInfo>.Singleton.playerHero.wingDatas)
        {
            // Taking owned wings out of the full list and out of the trial map keeps each wing
            // from being listed twice.
            newWings.Remove(item.Value.bean);
            HeroAttributeWingData wing = new HeroAttributeWingData(item.Value.bean);
            wing.isHave = true;
            wing.heroDataBase = item.Value;
            wing.heroDataBase = item.Value;
            wings.Add(wing);
            skinui.Remove(item.Value.bean.t_id);
        }
        foreach (KeyValuePair<int, Message.BagItem> item in skinui)
        {
            // Trial entries whose id has no wing bean are skipped.
            t_wingBean bean = BeanFactory.getWingBean(item.Key);
            if (bean == null)
            {
                continue;
            }
            newWings.Remove(bean);
            HeroAttributeWingData wing = new HeroAttributeWingData(bean);
            wing.bean = bean;
            wing.isHave = false;
            wing.isProbations = true;
            wing.item = item.Value;
            wings.Add(wing);
        }
        foreach (t_wingBean item in newWings)
        {
            HeroAttributeWingData wing = new HeroAttributeWingData(item);
            wing.isHave = false;
            wings.Add(wing);
        }

        GameObject cell = getGameobject("cel_hero");
        cellList = new List<SampleCell>();
        foreach (HeroAttributeWingData data in wings)
        {
            SampleCell s_item = SampleCell.create<HeroAttributeWingListItem>(cell, window, null, data, onSelectItem);
            cellList.Add(s_item);
            beans.Add(data.bean);
            // The no-wing entry has no id, so it is left out of items and can't be refreshed by
            // id.
            if (data.bean != null)
            {
                items.Add(data.bean.t_id, s_item);
            }
        }
        SampleGridVerticalContainer container = mInterface.GetComponent<SampleGridVerticalContainer>();
        container.setDatas(cellList);
        container.display();
    }

    /// <summary>
    /// 设置英雄列表默认状态
    /// </summary>
    /// <param name="heroData"></param>
    public void SelectHeroDef(HeroAttributeHeroData heroData)
    {
        // Clearing the selection first makes the callback below select and report the item even if
        // it was already selected.
        if (curSelectItem != null)
        {
            curSelectItem.UnSelect();
            curSelectItem = null;
        }
        // 获取选中的索引
        int index = 0;
        // Falls back to index 0, the no-wing entry, when the hero isn't owned, wears no wing, or
        // the worn wing's bean isn't in beans; after Init index 0 exists because the no-wing entry
        // is added first.
        if (heroData.heroData != null && heroData.heroData.wing != null)
        {
            index = beans.IndexOf(heroData.heroData.wing.bean);
            if (index == -1)
            {
                index = 0;
            }
        }
        SampleGridVerticalContainer container = mInterface.GetComponent<SampleGridVerticalContainer>();
        container.goToIndex(index);
        SelectHeroCallback(cellList[index].GetCellUI<HeroAttributeWingListItem>());
    }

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
        window.ChangeSelectWing(item.data);
    }
}
