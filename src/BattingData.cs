/*
 * Static holder for the current battle's settings. matchId drives both the lazily loaded match
 * bean and the cached practice mode. Clear puts matchId, the bean, item, map, mode and match-over
 * values back to their unset state, but leaves curUseHeroLevel and curUseHeroExp alone.
 */
using UnityEngine;
using Message;

/// <summary>
/// 战斗中的数据
/// </summary>
public class BattingData {

    /// <summary>
    /// 选中的地图id
    /// </summary>
    public static int matchId;

    #region 战斗中的数据

    private static Data.Beans.t_matchBean macthBean;

    public static int mapId;

    public static int useItemId;

    public static int itemNum;

    public static int curUseHeroLevel;

    public static int curUseHeroExp;

    /// <summary>
    /// 决胜时刻
    /// </summary>
    public static bool macthOver;

    #endregion

    public static Data.Beans.t_matchBean MacthBean {
        get {
            // The bean is loaded once from matchId and cached, so if matchId changes without a
            // Clear, the old bean is still returned.
            if (macthBean == null) {
                macthBean = BeanFactory.getMacthBean(matchId);
            }
            return macthBean;
        }
    }

    /// <summary>
    /// -1 marks the mode as not yet computed, so Clear must reset it before a new matchId is
    /// evaluated again.
    /// </summary>
    private static int mode = -1;

    /// <summary>
    /// 1: 练习，教学关 0不是
    /// </summary>
    public static int Mode {
        get {
            if (mode == -1) {
                // matchId itself is read as a ReqFightType. For example, a matchId equal to
                // TeamRobot yields 1, and any other fight type yields 0.
                ReqFightType t = (ReqFightType)(matchId);
                if (t == ReqFightType.SoloRobot || t == ReqFightType.TeamRobot || t == ReqFightType.ChaosFightRobot || t == ReqFightType.Challenge) {
                    mode = 1;
                } else {
                    mode = 0;
                }
            }
            return mode;
        }
    }

    public static void Clear() {
        matchId = 0;
        macthBean = null;
        useItemId = 0;
        itemNum = 0;
        mapId = 0;
        mode = -1;
        macthOver = false;
    }
}
