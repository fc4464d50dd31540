/*
 * Singleton store for rune data shared across heroes: bag counts by rune id, one RunePage per
 * hero, and how many copies of each rune are worn, which RuneUnit keeps up through AddDressUpRune
 * and RemoveDressUpRune. At login, SetRuneBagData fills bagRune and then InitRuneBag wraps that
 * same dictionary in a RuneBag. Later server pushes go to UpdateRune, UpdateRunePage and
 * UnlockRuneUnit, which forward to the bag or to the hero's page.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

public class RuneSystem : SingletonTemplate<RuneSystem>
{

    private Dictionary<int, RunePage> heroRunePage;
    private Dictionary<int, int> bagRune;

    public RuneBag Bag { get; private set; }

    public const int LEVEL = 5;
    public const int TYPE = 3;
    /// <summary>
    /// TYPE and UNITCOUNT equal the 3 slot types and the 5 slots per type that RunePage's loops
    /// walk.
    /// </summary>
    public const int UNITCOUNT = 5;

    /// <summary> 等级升序的解锁数据 </summary>
    public List<t_RuneUnlockBean> levelUnlockSort { get; private set; }

    /// <summary> 所有被穿戴的相同符文的个数   key=符文Id </summary>
    Dictionary<int,int> dressUpRuneMap;

    public RuneSystem()
    {
        dressUpRuneMap = new Dictionary<int, int>();
        heroRunePage = new Dictionary<int, RunePage>();
        bagRune = new Dictionary<int, int>();

        List<t_RuneUnlockBean> unlocks = BeanFactory.GetBeanDataManager().t_RuneUnlockContainer.getList();
        levelUnlockSort = new List<t_RuneUnlockBean>();
        levelUnlockSort.AddRange(unlocks.ToArray());
        // Sorted by ascending unLockLevel; RunePage.SetLevelUnlock relies on this order to find
        // the nearest level unlock.
        levelUnlockSort.Sort((b1, b2) => {return b1.unLockLevel.CompareTo(b2.unLockLevel); });
    }

    /// <summary> 登陆时从服务器接受消息初始化背包符文的数据 </summary>
    public void SetRuneBagData(List<RuneInfo> runes)
    {
        // Overwrites the count of each listed rune; ids that are not in the list keep their old
        // counts.
        foreach (var item in runes)
        {
            bagRune[item.runeId] = item.count;
        }
    }

    /// <summary> 登陆初始化符文背包 </summary>
    public void InitRuneBag()
    {        
        Bag = new RuneBag(bagRune);
    }

    /// <summary> 登陆时清空背包数据 避免在登陆前缓存于内存 </summary>
    public void ClearRuneBag()
    {
        // Must come after InitRuneBag, since Clear is called on Bag.
        Bag.Clear();
        Bag = null;
    }

    /// <summary> 获取角色解锁符文页信息 </summary>
    public RunePage GetRunePage(int heroId)
    {
        RunePage page = null;
        heroRunePage.TryGetValue(heroId, out page);
        return page;
    }

    public RunePage AddRunePage(int heroId, List<Message.HeroInfo.SuneObj> runes)
    {
        RunePage page = new RunePage(heroId, runes);
        // Replaces any existing page for the hero.
        heroRunePage[heroId] = page;        
        return page;
    }

    /// <summary> 服务器推送 更新符文包信息 </summary>
    public void UpdateRune(List<RuneInfo> infos)
    {
        foreach (var item in infos)
        {
            // A count of 0 deletes the rune from bagRune, but the full list is still forwarded to
            // Bag.
            if(item.count == 0)
            {
                bagRune.Remove(item.runeId);
                continue;
            }
            bagRune[item.runeId] = item.count;
        }

        if(Bag != null)
        Bag.UpdateRune(infos);
    }

    /// <summary> 更新角色已解锁符文页信息 </summary>
    public void UpdateRunePage(int heroId, Dictionary<int,int> holes)
    {
        RunePage page = GetRunePage(heroId);
        if (page == null)
        {
            return;
        }

        page.UpdateRunePage(holes);
    }

    /// <summary> 解锁符文页的符文槽 </summary>
    public void UnlockRuneUnit(int heroId, int unitId)
    {
        RunePage page = GetRunePage(heroId);
        if(page == null)
        {
            return;
        }
        page.UnlockRuneUnit(unitId);
    }

    /// <summary> 向穿戴的符文Map中添加一次 id=符文Id </summary>
    public void AddDressUpRune(int id)
    {
        if (dressUpRuneMap.ContainsKey(id))
        {
            dressUpRuneMap[id]++;
            return;
        }
        dressUpRuneMap.Add(id, 1);
    }
    /// <summary> 向穿戴的符文Map中减少一次 id=符文Id </summary>
    public void RemoveDressUpRune(int id)
    {
        if (!dressUpRuneMap.ContainsKey(id))
        {
            return;
        }
        int count = dressUpRuneMap[id];
        count--;       
        // At zero the key is removed, so GetDressUpRune then returns 0. For example, two adds
        // followed by two removes leave no entry.
        if (count <= 0)
        {
            dressUpRuneMap.Remove(id);
            return;
        }
        dressUpRuneMap[id] = count;
    }

    /// <summary> 获取一个符文已经被穿戴的个数 id=符文Id</summary>
    public int GetDressUpRune(int id)
    {
        if (!dressUpRuneMap.ContainsKey(id))
        {
            return 0;
        }
        return dressUpRuneMap[id];
    }
}
