/*
 * Answers questions about bombs (popos) for the upgrade and unlock screens: which bombs a bomb
 * depends on, whether the player's bomb levels meet those requirements, which upgrade row applies,
 * and which smelt materials it needs. Player levels come from the PlayerInfo hero's decorate data,
 * and a missing entry is read as level 0. It also lazily builds and caches one PopoUnlockData per
 * row of the bomb unlock table. PopoUnlockLineData.Set calls back into this class through
 * GetPopoUnlockBombIds while building those trees.
 */
using Data.Beans;
using System.Collections.Generic;

public class PopoLevelupData : SingletonTemplate<PopoLevelupData>
{
    public enum PopoLevelupEvent
    {
        /// <summary>
        /// Only Start has an explicit value; the following members take 500001 to 500003 in order.
        /// </summary>
        Start = 500000,
        SelectPopo, //选中
        AddPopo, //选中加号
        UpdatePopo//强化
    }

    private PopoUnlockData[] unlockBombDatas;
    //解锁泡泡数据
    private List<t_bombUnlockBean> unlockBeans;

    public PopoLevelupData()
    {
        unlockBeans = BeanFactory.GetBeanDataManager().t_bombUnlockContainer.getList();
        // Slots start null and are filled on the first GetData call for that index.
        unlockBombDatas = new PopoUnlockData[unlockBeans.Count];
    }
    /// <summary>
    /// 根据泡泡获得泡泡的依赖关系
    /// </summary>
    public int[] GetPopoUnlockBombIds(t_bombBean bean)
    {
        List<int> list = new List<int>();
        // Zero marks an empty requirement slot, so the array holds zero to three ids in slot
        // order.
        if (bean.unlock1 != 0)
            list.Add(bean.unlock1);
        if (bean.unlock2 != 0)
            list.Add(bean.unlock2);
        if (bean.unlock3 != 0)
            list.Add(bean.unlock3);
        return list.ToArray();
    }
    /// <summary>
    /// 获取评价数量
    /// </summary>
    public int GetTabCount()
    {
        return unlockBeans.Count;
    }
    /// <summary>
    /// 根据评价获取数据
    /// </summary>
    public PopoUnlockData GetData(int index)
    {
        // An index at or past the table row count returns null. Any other index builds its
        // PopoUnlockData once and returns that same object afterwards.
        if (index >= unlockBeans.Count)
            return null;
        if(unlockBombDatas[index]==null)
            unlockBombDatas[index] = new PopoUnlockData(unlockBeans[index]);
        return unlockBombDatas[index];
    }
    /// <summary>
    /// 获取泡泡等级
    /// </summary>
    public int GetPopoLevel(int popoId)
    {
        var popoData = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<PopoData>(popoId);
        return popoData == null ? 0 : popoData.level;
    }
    /// <summary>
    /// 获取泡泡升级对象
    /// </summary>
    public t_bomb_levelBean GetBombLevelBean(int popoId)
    {
        int level = GetPopoLevel(popoId);
        // Upgrade row ids pack bomb id and level: bomb 12 at level 3 looks up 1203, and an unowned
        // bomb 12 looks up 1200.
        int levelId = popoId * 100 + level;
        return BeanFactory.getBombLevelBean(levelId);
    }
    /// <summary>
    /// 泡泡是否解锁
    /// </summary>
    public bool PopoIsUnlock(t_bombBean bean)
    {
        bool haveUnlock = false;
        int popoId = 0;
        int unlockLevel = 0;
        popoId = bean.unlock1;
        unlockLevel = bean.unlock1_level;
        // Every non-zero requirement must be met. A required bomb that is unowned, or below the
        // required level, returns false at once.
        if (popoId != 0)
        {
            haveUnlock = true;
            PopoData data = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<PopoData>(popoId);
            if (data != null)
            {
                if (data.level < unlockLevel)
                    return false;
            }
            else
            {
                return false;
            }
        }
        popoId = bean.unlock2;
        unlockLevel = bean.unlock2_level;
        if (popoId != 0)
        {
            haveUnlock = true;
            PopoData data = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<PopoData>(popoId);
            if (data != null)
            {
                if (data.level < unlockLevel)
                    return false;
            }
            else
            {
                return false;
            }
        }
        popoId = bean.unlock3;
        unlockLevel = bean.unlock3_level;
        if (popoId != 0)
        {
            haveUnlock = true;
            PopoData data = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<PopoData>(popoId);
            if (data != null)
            {
                if (data.level < unlockLevel)
                    return false;
            }
            else
            {
                return false;
            }
        }
        // Returns true only when at least one requirement existed and all of them passed, so a
        // bomb with no requirements reports false.
        return haveUnlock;
    }
    /// <summary>
    /// 获取解锁泡泡
    /// </summary>
    public List<int[]> GetPopoUnlockDesc(t_bombBean bean)
    {
        List<int[]> list = new List<int[]>();
        int popoId = 0;
        int unlockLevel = 0;
        popoId = bean.unlock1;
        unlockLevel = bean.unlock1_level;
        if (popoId != 0)
        {
            // Each entry is a two-element pair of required bomb id and required level, in slot
            // order.
            list.Add(new int[] { popoId, unlockLevel });
        }
        popoId = bean.unlock2;
        unlockLevel = bean.unlock2_level;
        if (popoId != 0)
        {
            list.Add(new int[] { popoId, unlockLevel });
        }
        popoId = bean.unlock3;
        unlockLevel = bean.unlock3_level;
        if (popoId != 0)
        {
            list.Add(new int[] { popoId, unlockLevel });
        }
        return list;
    }
    /// <summary>
    /// 获取强化等级
    /// </summary>
    public List<int[]> GetSmelt(t_bombBean bean)
    {
        int cLevel = GetPopoLevel(bean.t_id);
        // An unowned bomb (level 0) reads the level 1 row so its materials can still be listed;
        // for example, bomb 12 reads row 1201.
        int level = bean.t_id * 100 + (cLevel == 0 ? 1 : cLevel);
        t_bomb_levelBean levelBean = BeanFactory.getBombLevelBean(level);
        List<int[]> list = new List<int[]>();
        int id = levelBean.smelt1;
        int count = levelBean.smelt1_count;
        if (id != 0)
        {
            // Entries are pairs of material id and count. Counts are reported as 0 while the bomb
            // is unowned.
            list.Add(new int[] { id, cLevel == 0 ? 0 : count });
        }
        id = levelBean.smelt2;
        count = levelBean.smelt2_count;
        if (id != 0)
        {
            list.Add(new int[] { id, cLevel == 0 ? 0 : count });
        }
        id = levelBean.smelt3;
        count = levelBean.smelt3_count;
        if (id != 0)
        {
            list.Add(new int[] { id, cLevel == 0 ? 0 : count });
        }
        id = levelBean.smelt4;
        count = levelBean.smelt4_count;
        if (id != 0)
        {
            list.Add(new int[] { id, cLevel == 0 ? 0 : count });
        }
        return list;
    }
}
