/*
 * Holds one hero's rune slots, keyed by the unlock table's ids, which the loops read as
 * type*1000+index for types 1-3 and indices 1-5 (2003 is type 2, slot 3). The constructor builds
 * every slot from the table, then unlocks and fills the ones the server reports; equipping goes
 * through RuneUnit.AddRune, which also raises RuneSystem's worn-rune counts. UpdateRunePage and
 * UnlockRuneUnit change slots and broadcast GED events, and GetRuneBattribute caches summed
 * attributes until the next update.
 */
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary> 符文页 </summary>
public class RunePage
{   
    public int heroId { get; private set; }
   
    public Dictionary<int, RuneUnit> runeUnitMap { get; private set; }
 
    public RunePage(int heroId, List<HeroInfo.SuneObj> runes)
    {        
        runeUnitMap = new Dictionary<int, RuneUnit>();
        var units = BeanFactory.GetBeanDataManager().t_RuneUnlockContainer.getList();
        foreach (var item in units)
        {
            runeUnitMap[item.id] = new RuneUnit(item);
        }
        foreach (var item in runes)
        {
            RuneUnit unit = null;
            // Server holes that are missing from the unlock table are skipped.
            runeUnitMap.TryGetValue(item.holeId, out unit);
            if (unit == null)
                continue;
            unit.Unlock();
            unit.AddRune(item.suneId);
        }
        // heroId must be set before SetLevelUnlock, which reads it to find the hero's level.
        this.heroId = heroId;
        SetLevelUnlock();
    }
    /// <summary>
    /// Dirty flag raised by UpdateRunePage so that GetRuneBattribute rebuilds its cached list.
    /// </summary>
    bool isUpdaeInfo = false;
    List<string> runePageInfo;
    /// <summary>
    /// The first loop marks only the lowest-index locked slot of each type for gold unlock. The
    /// second walks RuneSystem's level-ascending unlock list, skips entries at or below the hero's
    /// level, and marks the first remaining entry whose slot exists and is locked. For example, at
    /// hero level 10 with entries at 5, 10, 15 and 20, the entries at 5 and 10 are skipped and 15
    /// is marked if it is locked; otherwise 20 is tried.
    /// </summary>
    void SetLevelUnlock()
    {
        // 扫描每类槽位中第一个未解锁的槽位 标记为金币解锁
        for (int i = 1; i < 4; i++)
        {
            int key = i * 1000;
            for (int j = 1; j < 5 + 1; j++)
            {
                RuneUnit unit = null;
                runeUnitMap.TryGetValue(key + j, out unit);
                if (unit == null) continue;
                if (!unit.isUnlock) { unit.showGoldUnlock = true; break; }

            }
        }

        var player = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroInfo(heroId);
        int level = player.level;
        // 高于玩家当前等级的解锁位置
        foreach (var item in SingletonTemplate<RuneSystem>.Singleton.levelUnlockSort)
        {
            if (item.unLockLevel <= level)
            {
                continue;
            }
            int key = item.id;
            RuneUnit unit = null;
            runeUnitMap.TryGetValue(key, out unit);
            if (unit == null) continue;
            if (unit.isUnlock)
            {
                continue;
            }
            unit.showLevelUnlock = true;
            break;
        }
    }

    /// <summary>
    /// Returns the lowest-index locked slot of the type, or null when every existing slot of that
    /// type is unlocked.
    /// </summary>
    public RuneUnit GetLockUnit(int type)
    {
        int key = type * 1000;
        for (int i = 1; i < 5 + 1; i++)
        {
            RuneUnit unit = null;
            runeUnitMap.TryGetValue(key + i, out unit);
            if (unit == null) continue;
            if (!unit.isUnlock)
            {
                return unit;
            }
        }
        return null;
    }

    /// <summary> 发生槽位解锁 </summary>
    public void UnlockRuneUnit(int runeUnitId)
    {
        RuneUnit unit = null;
        runeUnitMap.TryGetValue(runeUnitId, out unit);
        if(unit == null)
        {
            return;
        }
        unit.Unlock();
        Hashtable hash = new Hashtable();
        hash.Add("page", this);
        hash.Add("unit", unit);
        // The markers are recomputed before dispatch, so listeners of event 300005 see the updated
        // gold and level unlock flags.
        SetLevelUnlock();
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(300005, hash);
    }

    /// <summary>
    /// 更新符文页信息
    /// </summary>
    /// <param name="updateInfo">更新槽位信息 key=槽位id value=该槽位符文id(非0装备/0卸载)</param>
    public void UpdateRunePage(Dictionary<int,int> updateInfo)
    {
        List<RuneUnit> list = new List<RuneUnit>();
        foreach (var item in updateInfo)
        {
            int runeId = item.Value;
            int unitKey = item.Key;
            RuneUnit unit = null;
            runeUnitMap.TryGetValue(unitKey, out unit);
            if(unit == null)
            {

                continue;
            }
            // A value of 0 empties the slot; any other id goes through AddRune, which unloads the
            // current rune first.
            if (runeId == 0)
            {
                unit.UnloadRune();
            }else
            {
                unit.AddRune(runeId);
            } 
            // Only slots that exist are collected into the "units" list sent with event 300004.
            list.Add(unit);
        }
        isUpdaeInfo = true;
        Hashtable hash = new Hashtable();
        hash.Add("page", this);
        hash.Add("units", list);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(300004, hash);
    }
    /// <summary>
    /// Sums every equipped slot's attribute bean into a fresh t_attributeBean and converts the
    /// result to display strings. For example, runes with t_hp 50 and 30 give t_hp 80.
    /// </summary>
    public List<string> GetRuneBattribute()
    {
        if(runePageInfo == null || isUpdaeInfo)
        {
            isUpdaeInfo = false;
            runePageInfo = new List<string>();
            t_attributeBean bean = new t_attributeBean();
            foreach (var item in runeUnitMap)
            {
                var unit = item.Value;
                if(unit.attributeBean != null)
                {
                    bean = AttributeAdd(bean, unit.attributeBean);
                }
            }   
            runePageInfo = BeanFactory.getArrributeInfo(bean);
        }
        return runePageInfo;
    }
    /// <summary>
    /// Adds one attribute id per equipped slot, so a rune worn in two slots yields its id twice.
    /// </summary>
    public List<int> GetRunBattributeIds()
    {
        List<int> infos = new List<int>();
        foreach (var item in runeUnitMap)
        {
            var unit = item.Value;
            if (unit.attributeBean != null)
            {
                infos.Add(unit.attributeBean.t_id);
            }
        }
        return infos;
    }
    /// <summary>
    /// Adds each listed field of add into bean in place and returns that same bean.
    /// </summary>
    t_attributeBean AttributeAdd(t_attributeBean bean ,t_attributeBean add)
    {
        bean.t_hp += add.t_hp;
        bean.t_hp_max += add.t_hp_max;
        bean.t_mp_base += add.t_mp_base;
        bean.t_mp_max += add.t_mp_max;
        bean.t_mp_recovery += add.t_mp_recovery;
        bean.t_speed_base += add.t_speed_base;
        bean.t_speed_max += add.t_speed_max;
        bean.t_popocount += add.t_popocount;
        bean.t_popocount_max += add.t_popocount_max;
        bean.t_popo_damage_area += add.t_popo_damage_area;
        bean.t_popo_damage_area_max += add.t_popo_damage_area_max;
        bean.t_critical_rate += add.t_critical_rate;
        bean.t_critical_addtion += add.t_critical_addtion;
        bean.t_boom_attack += add.t_boom_attack;
        bean.t_touch_attack += add.t_touch_attack;
        bean.t_bomb_defence += add.t_bomb_defence;
        bean.t_touch_defence += add.t_touch_defence;
        bean.t_bomb_luck += add.t_bomb_luck;
        return bean;
    }

    /// <summary>
    /// Returns the slot keys, not the rune ids, of the slots that currently hold a rune.
    /// </summary>
    public List<int> GetAllLoadRune()
    {
       List<int> runes = new List<int>();
        foreach (var item in runeUnitMap)
        {
            if(item.Value.runeBean != null)
            {
                runes.Add(item.Key);
            }
        }
        return runes;
    }
}
