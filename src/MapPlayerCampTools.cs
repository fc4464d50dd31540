/*
 * Assigns UI styling per camp for a map: an HP bar sprite name, a score background and a name
 * colour, taken from parallel tables by index. SetAllCamp gives the local player's camp index 0
 * and other camps the next indices in order of first appearance, and maps every role to its camp's
 * setting. SetSingleCamp adds a later role using the same counter. The getters look up those
 * settings, returning empty strings or white when nothing matches.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;

public class MapPlayerCampTools : SingletonTemplate<MapPlayerCampTools> {

    public int selfCamp { get; private set; }

    private Dictionary<long, CampUISetting> playerCampDatas;

    private Dictionary<int, CampUISetting> campDatas;

    /// <summary>
    /// The HP bar name that GetCampHpUIName gives the local player, in place of its camp's entry.
    /// </summary>
    private string selftUiHpName = "zd-xt01";

    /// <summary>
    /// 血量UI
    /// </summary>
    private string[] uiHpNames = { "zd-xt02", "zd-xt03", "zd-xt04", "zd-xt05", "zd-xt06", "zd-xt07" };

    /// <summary>
    /// 红蓝方积分底板
    /// </summary>
    private string[] uiScoreBgs = { "zd-jdt01", "zd-jdt02", "zd-jdt03", "zd-jdt04", "zd-jdt05", "zd-jdt06" };

    /// <summary>
    /// 红蓝方字体颜色
    /// </summary>
    private Color[] uiNameColor = { new Color(0x5b / 255f, 0xca / 255f, 0x8f / 255f, 1f), new Color(0xba / 255f, 0xe7 / 255f, 0xfa / 255f, 1f), new Color(0xfc / 255f, 0x4c / 255f, 0x48 / 255f, 1f), new Color(0xeb / 255f, 0x64 / 255f, 0xff / 255f, 1f), new Color(0xf8 / 255f, 0xa4 / 255f, 0x20 / 255f, 1f), new Color(0x59 / 255f, 0xf5 / 255f, 0xff / 255f, 1f), new Color(0xfc / 255f, 0xcf / 255f, 0x61 / 255f, 1f) };

    /// <summary>
    /// The next table index to hand out, shared by SetAllCamp and SetSingleCamp.
    /// </summary>
    private int campCount;

    public void SetAllCamp(List<MapRole> mapObsRoleInfo) {
        playerCampDatas = new Dictionary<long, CampUISetting>();
        campDatas = new Dictionary<int, CampUISetting>();

        // If the local role is absent, this stays 0 and no index-0 setting is made.
        int selfCamp = 0;
        long roleId = PlayerInfo.Singleton.roleId;
        foreach (MapRole role in mapObsRoleInfo) {
            if (role.roleId == roleId) {
                selfCamp = role.camp;
                CampUISetting data = new CampUISetting(selfCamp, uiHpNames[0], uiScoreBgs[0], uiNameColor[0]);
                campDatas.Add(selfCamp, data);
                playerCampDatas.Add(role.roleId, data);
                break;
            }
        }
        this.selfCamp = selfCamp;

        campCount = 1;
        foreach (MapRole role in mapObsRoleInfo) {
            if (roleId == role.roleId) {
                continue;
            }
            int camp = role.camp;
            CampUISetting data = null;
            // Roles of an already seen camp share its setting; for example, other roles with camps
            // 3, 5, 3 get indices 1, 2, 1.
            if (campDatas.TryGetValue(camp, out data) == false) {
                // Wraps back to 1 after the last index, keeping 0 for the local camp; with 6
                // entries, a sixth other camp reuses index 1.
                if (campCount >= uiHpNames.Length) {
                    campCount = 1;
                }
                data = new CampUISetting(camp, uiHpNames[campCount], uiScoreBgs[campCount], uiNameColor[campCount]);
                campCount++;
                campDatas.Add(camp, data);
            }
            // Dictionary.Add throws if a roleId appears twice.
            playerCampDatas.Add(role.roleId, data);
        }
    }

    /// <summary>
    /// Needs SetAllCamp to run first, since it creates both dictionaries. After a wrap, this
    /// counter restarts at 2, not 1.
    /// </summary>
    public void SetSingleCamp(MapRole role) {
        int camp = role.camp;
        CampUISetting data = null;
        if (campDatas.TryGetValue(camp, out data) == false) {
            if (campCount >= uiHpNames.Length) {
                campCount = 2;
            }
            data = new CampUISetting(camp, uiHpNames[campCount], uiScoreBgs[campCount], uiNameColor[campCount]);
            campDatas.Add(camp, data);
            campCount++;
        }
        playerCampDatas.Add(role.roleId, data);
    }

    public string GetCampScoreUIName(int camp) {
        CampUISetting data = null;
        if (campDatas.TryGetValue(camp, out data)) {
            return data.uiScoreBg;
        }
        return string.Empty;
    }

    public string GetCampHpUIName(long roleId) {
        if (roleId == PlayerInfo.Singleton.roleId) {
            return selftUiHpName;
        }
        CampUISetting data = null;
        if (playerCampDatas.TryGetValue(roleId, out data)) {
            return data.uiHpName;
        }
        return string.Empty;
    }

    public Color GetCampNameColor(long roleId) {
        CampUISetting data = null;
        if (playerCampDatas.TryGetValue(roleId, out data)) {
            return data.nameColor;
        }

        return new Color(1f, 1f, 1f, 1f);
    }

    public class CampUISetting {

        public int camp;
        public string uiHpName;
        public string uiScoreBg;
        public Color nameColor;

        public CampUISetting(int camp, string uiHpName, string uiScoreBg, Color c) {
            this.camp = camp;
            this.uiHpName = uiHpName;
            this.uiScoreBg = uiScoreBg;
            this.nameColor = c;
        }
    }
}
