/*
 * Holds a count for every rune in the rune table and indexes the same RuneBagItem objects two
 * ways: by rune id, and by level then type. The constructor fills both indexes from the table,
 * taking counts from the supplied id-to-count map and 0 for runes missing from it. GetRuneItem
 * filters the level/type index, while UpdateRune writes new counts through the id index. Because
 * both indexes share the item objects, an update is seen through either one. Clear drops both
 * indexes, so any later call on the bag would dereference null.
 */
using Data.Beans;
using Data.Containers;
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;

public class RuneBag
{
    //key == runeId
    Dictionary<int, RuneBagItem> allItems;
    //key == level   
    Dictionary<int, Dictionary<int, List<RuneBagItem>>> allItemMap;

    public RuneBag(Dictionary<int, int> datas)
    {
        allItems = new Dictionary<int, RuneBagItem>();
        allItemMap = new Dictionary<int, Dictionary<int, List<RuneBagItem>>>();

        // Pre-creating all 5×3 buckets lets later lookups skip existence checks; a table row whose
        // level or type falls outside these ranges would throw at the bucket lookup below.
        for (int i = 1; i <= 5; i++)
        {
            Dictionary<int, List<RuneBagItem>> typeMap = new Dictionary<int, List<RuneBagItem>>();
            allItemMap.Add(i, typeMap);
            for (int j = 1; j <= 3; j++)
            {
                typeMap.Add(j, new List<RuneBagItem>());
            }
        }

        List<t_runeBean> list = GameDataManager.Instance.t_runeContainer.getList();
        foreach (t_runeBean bean in list)
        {
            // Runes absent from datas still get an item with count 0, so every table rune is
            // present in the bag.
            int count = 0;
            if (datas.ContainsKey(bean.t_id))
            {
                count = datas[bean.t_id];
            }

            RuneBagItem item = new RuneBagItem(bean, count);
            allItemMap[bean.t_level][bean.t_type].Add(item);
            allItems.Add(bean.t_id, item);
        }
    }

    /// <summary>
    /// Level 0 or type 0 means every value on that axis; for example, level 0 with type 2 collects
    /// the type-2 buckets of levels 1 to 5 in level order. Each call returns a new list, but it
    /// holds the bag's own item objects.
    /// </summary>
    public List<RuneBagItem> GetRuneItem(int level, int type, bool ignoreCount = false)
    {
        List<RuneBagItem> result = new List<RuneBagItem>();
        List<Dictionary<int, List<RuneBagItem>>> levelList = new List<Dictionary<int, List<RuneBagItem>>>();

        //level == 0表示查全部
        if (level == 0)
        {
            for (int i = 1; i <= 5; i++)
            {
                levelList.Add(allItemMap[i]);
            }
        }
        else
        {
            levelList.Add(allItemMap[level]);
        }

        // With ignoreCount the threshold becomes -1, so count-0 items pass too; otherwise only
        // items with count above 0 are returned.
        int countCondition = ignoreCount ? -1 : 0;
        for (int i = 0; i < levelList.Count; i++)
        {
            Dictionary<int, List<RuneBagItem>> typeMap = levelList[i];

            //type == 0表示查全部
            if (type == 0)
            {
                for (int j = 1; j <= 3; j++)
                {
                    foreach (RuneBagItem item in typeMap[j])
                    {
                        if (item.count > countCondition)
                        {
                            result.Add(item);
                        }
                    }
                }
            }
            else
            {
                foreach (RuneBagItem item in typeMap[type])
                {
                    if (item.count > countCondition)
                    {
                        result.Add(item);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Ids not in the bag are skipped. A new count lower than the stored one marks a use and a
    /// higher one marks a gain; an equal count is still written and reported but plays no sound.
    /// </summary>
    public void UpdateRune(List<RuneInfo> infos)
    {
        bool isGetRune = false;
        bool isUseRune = false;
        List<RuneBagItem> list = new List<RuneBagItem>();
        foreach (RuneInfo info in infos)
        {
            int runeId = info.runeId;
            int runeCount = info.count;
            RuneBagItem item = null;
            if (!allItems.TryGetValue(runeId, out item))
            {
                continue;
            }

            //播放音效
            if (item.count > runeCount)
            {
                isUseRune = true;
            }
            else if (item.count < runeCount)
            {
                isGetRune = true;
            }

            item.count = runeCount;
            list.Add(item);
        }

        // When no id matched, nothing is dispatched and no sound plays.
        if (list.Count == 0)
        {
            return;
        }

        // Listeners receive the bag's own item objects, already holding their new counts.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(300001, list);

        if (isGetRune)
        {
            SingletonBehaviour<AudioManager>.Singleton.playVoice(2008);
        }
        if (isUseRune)
        {
            SingletonBehaviour<AudioManager>.Singleton.playVoice(2056);
        }
    }

    public void Clear()
    {
        allItems = null;
        allItemMap = null;

        GC.Collect();
    }
}
