/*
 * Builds, once per process, a list of challenge levels from the challenge table and tracks which
 * challenge ids have been cleared. The lazy Get property constructs the singleton. Its constructor
 * groups table ids into blocks of a hundred, with one PVEChallengeLevelData per block. SetInfo and
 * UpdateLevelData then route each cleared id to its level by id / 100. WindowPVE reads
 * challengeList to draw the levels, and the level cells read each level's cleared list.
 */
using System.Collections.Generic;
using Data.Beans;
using Data.Containers;

//PVE闯关本地数据保存文件

//本地保存数据
public class PVEChallengeData
{
    private static PVEChallengeData instance;

    private PVEChallengeData()
    {
        challengeList = new List<PVEChallengeLevelData>();
        List<t_ChallengeBean> beanList = GameDataManager.Instance.t_ChallengeContainer.getList();
        if (beanList.Count == 0)
            return;
        t_ChallengeBean bean = beanList[beanList.Count - 1];

        int maxId = bean.t_id;
        // The level count comes from the last bean in the table list. For example, a last t_id of
        // 305 gives levels 1 to 3.
        int levelCount = maxId / 100;

        for (int i = 1; i < levelCount + 1; i++)
        {
            PVEChallengeLevelData levelData = new PVEChallengeLevelData();
            t_ChallengeBean tmp = null;
            int baseLevelId = i * 100;
            // Each level holds at most ten challenges, ids base+1 to base+10. The scan stops at
            // the first missing id, so ids 101, 102 and 104 yield only 101 and 102.
            for (int j = 1; j < 11; j++)
            {
                int id = baseLevelId + j;
                t_ChallengeBean levelBean = BeanFactory.getChallengeBean(id);
                if (levelBean == null)
                    break;
                levelData.beans.Add(levelBean);
                tmp = levelBean;
            }
            // A block with no bean at base+1 gets no entry, so later levels sit one list position
            // lower.
            if (tmp!=null)
            {
                levelData.level = i;
                levelData.levelName = tmp.t_name;
                levelData.iconName = tmp.t_pic;
                challengeList.Add(levelData);
            }   
        }
    }

    //单例
    public static PVEChallengeData Get
    {
        get
        {
            if (instance == null)
            {
                instance = new PVEChallengeData();
            }

            return instance;
        }
    }
    public List<PVEChallengeLevelData> challengeList { get; private set; }

    /// <summary>
    /// 设置挑战信息
    /// </summary>
    public void SetInfo(List<int> ids)
    {
        foreach (int id in ids)
        {
            UpdateLevelData(id);
        }
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="id">关卡ID</param>
    public void UpdateLevelData(int id)
    {
        // Maps id 205 to list position 1. This relies on position i-1 holding level i. Ids outside
        // the list are ignored.
        int index = id / 100 - 1;
        if (index < 0 || challengeList.Count <= index)
            return;
        PVEChallengeLevelData data = challengeList[index];
        data.SetChallengeState(id);
    }
}
//关卡数据
public class PVEChallengeLevelData
{
    public int level;
    public string levelName;
    public string iconName;
    public List<int> challengeList;

    public PVEChallengeLevelData()
    {
        beans = new List<t_ChallengeBean>();
    }
    public List<t_ChallengeBean> beans { get; private set; }

    /// <summary>
    /// 设置通关状态
    /// </summary>
    public void SetChallengeState(int id)
    {
        if (challengeList == null)
            challengeList = new List<int>();
        if (!challengeList.Contains(id))
            challengeList.Add(id);
    }
}
