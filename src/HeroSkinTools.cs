/*
 * Looks up hero skin data in the BeanFactory config tables. A hero's skin id list is parsed from
 * its config string and cached per hero, and skin ids resolve to model names and animation ids.
 * The first entry of a hero's list counts as its normal skin, so the name lookup chains hero id to
 * skin id to model name.
 */
using System.Collections.Generic;

using Data.Beans;

public static class HeroSkinTools
{
    /// <summary>
    /// Cache of parsed skin lists keyed by hero id; entries are added once and never removed.
    /// </summary>
    private static readonly Dictionary<int, int[]> heroSkinList = new Dictionary<int, int[]>();

    public static int GetHeroNormalSkinId(int heroId)
    {
        int[] skinList = GetHeroSkinList(heroId);

        // -1 marks a missing hero or an empty list; GetHeroNormalSkinName checks for it.
        if (skinList == null || skinList.Length == 0)
        {
            return -1;
        }

        return skinList[0];
    }

    public static string GetHeroNormalSkinName(int heroId)
    {
        int skinId = GetHeroNormalSkinId(heroId);

        if (skinId == -1)
        {
            return string.Empty;
        }

        return GetHeroSkinModelName(skinId);
    }

    /// <summary>
    /// 通过皮肤ID获得皮肤模型名称
    /// </summary>
    public static string GetHeroSkinModelName(int skinId)
    {
        t_skinBean skinConfig = GetSkinConfig(skinId);

        if (skinConfig == null)
        {
            return string.Empty;
        }

        return skinConfig.t_model;
    }

    public static int GetHreoSkinAnimStartId(int skinId)
    {
        t_skinBean skinConfig = GetSkinConfig(skinId);

        // A missing skin config gives 0 here and in the other id getters, not -1.
        if (skinConfig == null)
        {
            return 0;
        }

        return skinConfig.t_animId;
    }

    public static int GetSkinHeroId(int skinId)
    {
        t_skinBean skinConfig = GetSkinConfig(skinId);

        if (skinConfig == null)
        {
            return 0;
        }

        return skinConfig.t_heroId;
    }

    public static int GetHeroSkinReadyAnimId(int skinId)
    {
        t_skinBean skinConfig = GetSkinConfig(skinId);

        if (skinConfig == null)
        {
            return 0;
        }

        return skinConfig.t_readyAnimId;
    }

    public static int GetHeroSkinShowAnimId(int skinId)
    {
        t_skinBean skinConfig = GetSkinConfig(skinId);

        if (skinConfig == null)
        {
            return 0;
        }

        return skinConfig.t_showAnimId;
    }

    public static int GetHreoSkinAnimWinId(int skinId)
    {
        t_skinBean skinConfig = GetSkinConfig(skinId);

        if (skinConfig == null)
        {
            return 0;
        }

        return skinConfig.t_winAnimId;
    }

    public static int GetHreoSkinAnimLoseId(int skinId)
    {
        t_skinBean skinConfig = GetSkinConfig(skinId);

        if (skinConfig == null)
        {
            return 0;
        }

        return skinConfig.t_loseAnimid;
    }

    /// <summary>
    /// 得到某个英雄皮肤列表
    /// </summary>
    /// <param name="heroId">英雄id</param>
    /// <returns>null表示没有找到</returns>
    public static int[] GetHeroSkinList(int heroId)
    {
        if (heroSkinList.ContainsKey(heroId))
        {
            return heroSkinList[heroId];
        }

        t_heroBean heroBean = BeanFactory.getHeroBean(heroId);

        // A hero with no config is not cached, so each call looks it up again.
        if (heroBean == null)
        {
            return null;
        }

        string heroConfigString = heroBean.t_skinId;

        // Parsed with ';'. An empty or null config string yields {0, 0, 0}, so the normal skin id
        // becomes 0 rather than -1.
        int[] skinIntList = heroConfigString.splitToIntArray();

        // Add cannot hit a duplicate key, since the ContainsKey check returns first for a cached
        // hero.
        heroSkinList.Add(heroId, skinIntList);

        return skinIntList;
    }

    private static t_skinBean GetSkinConfig(int skinId)
    {
        t_skinBean skinConfig = BeanFactory.getSkinBean(skinId);

        return skinConfig;
    }
}
