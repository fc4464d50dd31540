/*
 * Turns one bomb unlock table row into a dependency tree laid out in rows for display.
 * PopoUnlockLineData.Set walks from each tail bomb through its required bombs. It gives each node
 * a line (its depth from the tail) and a running index within that line, using two static
 * dictionaries shared by every build. The constructor then clears those dictionaries and regroups
 * the finished nodes by line through RecursionLink. Finally it rewrites the index values of narrow
 * lines so that one or two nodes are spread across the row.
 */
using System.Collections.Generic;
using Data.Beans;
/// <summary>
/// 泡泡解锁数据
/// </summary>
public class PopoUnlockData
{
    public List<PopoUnlockLineData> linkDatas = new List<PopoUnlockLineData>();

    public PopoUnlockData(t_bombUnlockBean bean)
    {
        this.unlockBean = bean;
        tabName = bean.t_tabName;
        // t_endBombId is a ';' separated list of tail bomb ids. Each one not already built by an
        // earlier tail starts a tree at line 0.
        int[] endBomblist = StringExtension.splitToIntArray(bean.t_endBombId,';');
        for (int i = 0; i < endBomblist.Length;i++ )
        {
            if (PopoUnlockLineData.allLink.ContainsKey(endBomblist[i]))
                continue;
            PopoUnlockLineData le = PopoUnlockLineData.Set(endBomblist[i], 0);
            if (le != null)
            {
                linkDatas.Add(le);
            }
        }

        //求line对应的link
        PopoUnlockLineData.allIndex.Clear();
        PopoUnlockLineData.allLink.Clear();
        //line对应的连线集合
        Dictionary<int, List<PopoUnlockLineData>> lineMap = new Dictionary<int, List<PopoUnlockLineData>>();
        //遍历尾部数组
        foreach (PopoUnlockLineData link in linkDatas)
        {
            RecursionLink(link, lineMap);
        }
        //求line对应总index
        int maxIndex = 0;
        foreach (var value in lineMap)
        {
            int count = value.Value.Count;
            if (maxIndex < count)
                maxIndex = count;
            // A lone node on a line is placed at index 1.
            if (count == 1)
            {
                value.Value[0].index = 1f;
            }
        }
        // Pairs are spread to 0.3 and 1.7 only when the widest line has exactly two nodes. For
        // example, lines {0:[A], 1:[B,C]} end as A=1, B=0.3, C=1.7. When a line has three or more
        // nodes, multi-node lines keep the 0, 1, 2 indexes from Set.
        if (maxIndex == 2)
        {
            foreach (var value in lineMap)
            {
                int count = value.Value.Count;
                if (count == 2)
                {
                    value.Value[0].index = 0.3f;
                    value.Value[1].index = 1.7f;
                }
                else if(count==1)
                {
                    value.Value[0].index = 1f;
                }
            }
        }

    }


    /// <summary>
    /// 名称
    /// </summary>
    public string tabName { get; private set; }
    /// <summary>
    /// 数据
    /// </summary>
    public t_bombUnlockBean unlockBean { get; private set; }

    /// <summary>
    /// 递归link
    /// </summary>
    /// <param name="link">当前link</param>
    /// <param name="lineMap">line对应的link集合</param>
    void RecursionLink(PopoUnlockLineData link, Dictionary<int, List<PopoUnlockLineData>> lineMap)
    {
        List<PopoUnlockLineData> list = null;
        lineMap.TryGetValue(link.line, out list);
        if (list == null)
        {
            list = new List<PopoUnlockLineData>();
            lineMap.Add(link.line, list);
        }
        // A node shared by several parents is added to its line once, and its subtree is not
        // walked again.
        if (list.Contains(link))
            return;
        list.Add(link);
        if (link.linkIndex == null)
            return;
        foreach(PopoUnlockLineData line in link.linkIndex)
        {
            RecursionLink(line, lineMap);
        }
    }
}
/// <summary>
/// 解锁连线
/// </summary>
public class PopoUnlockLineData
{
    /// <summary>
    /// 第几行数据
    /// </summary>
    public int line;
    /// <summary>
    /// 第几个
    /// </summary>
    public float index;
    public t_bombBean bean;
    public List<PopoUnlockLineData> linkIndex;

    public static Dictionary<int,PopoUnlockLineData> allLink = new Dictionary<int, PopoUnlockLineData>();
    public static Dictionary<int, float> allIndex = new Dictionary<int,float>();
    public static int ccc = 0;
    /// <summary>
    /// 配置数据
    /// </summary>
    public static PopoUnlockLineData Set(int id,int line)
    {
        if (id == 0)
            return null;
        PopoUnlockLineData lidata = new PopoUnlockLineData();
        //保证不会死循环
        allLink.Add(id, lidata);
        lidata.line = line;
        // The index counts nodes per line in creation order: the first node on a line keeps 0, the
        // next gets 1, and so on.
        if (allIndex.ContainsKey(line))
        {
            lidata.index = allIndex[line] + 1;
        }
        allIndex[line] = lidata.index;
        lidata.bean = BeanFactory.getBombBean(id);
        int[] unlocks = SingletonTemplate<PopoLevelupData>.Singleton.GetPopoUnlockBombIds(lidata.bean);
        // Recursion stops at head bombs and at bombs with no requirements; their linkIndex stays
        // null.
        if (unlocks.Length == 0 || lidata.bean.t_isHead == 1)
        {
            return lidata;
        }
        lidata.linkIndex = new List<PopoUnlockLineData>();
        // Required bombs sit one line further from the tail.
        line++;
        foreach (int ids in unlocks)
        { 
            PopoUnlockLineData inLink = null;
            allLink.TryGetValue(ids, out inLink);
            if (inLink == null)
                inLink = Set(ids, line);
            if (inLink != null)
                lidata.linkIndex.Add(inLink);
        }
        return lidata;
    }
}
