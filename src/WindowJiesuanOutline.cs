/*
 * Battle settlement outline that fills three player slots with the player's own camp. It first
 * scans every camp for the highest value of each stat and flags each player who reaches it, ties
 * included. It then builds one Hashtable per own-camp member holding the info, its flags and the
 * win result, with the local player put first. Slots without a member are locked. Each item shows
 * the name, an MVP marker, a hero model with a win or lose animation and one badge per flag. The
 * local player's item also gets a level and an experience bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WindowJiesuanOutline : BaseUIChildWindow
{
    WindowJiesuanOutlineItem[] items;
    /// <summary>
    /// Number of slots filled; it matches the three entries in items.
    /// </summary>
    const int num = 3;
    ResMapBattleInfo info;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        var a = getComponent<UIInterface>("ins_Item1");
        var b = getComponent<UIInterface>("ins_Item2");
        var c = getComponent<UIInterface>("ins_Item3");
        // The order is b, a, c, so slot 0, which holds the local player, uses ins_Item2, and the
        // next two members use ins_Item1 and ins_Item3.
        items = new[]
        {
            new WindowJiesuanOutlineItem(b),
            new WindowJiesuanOutlineItem(a),
            new WindowJiesuanOutlineItem(c)
        };
    }
    protected override void clearComponents()
    {
        base.clearComponents();
        items = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        info = mWinParam as ResMapBattleInfo;
        SetInfo();
    }

    public override void onClose()
    {
        base.onClose();
    }

    void SetInfo()
    {
        //设置杰出贡献
        SetBattleMake();
    }

    void SetBattleMake()
    {
        List<long> killList = new List<long>();
        List<long> helpList = new List<long>();
        List<long> lockList = new List<long>();
        List<long> unLockList = new List<long>();
        List<long> fireList = new List<long>();
        List<long> mvp = new List<long>();
        // The maxima start at 0, so a stat where every value is 0 or below keeps a maximum of 0
        // and flags nobody.
        int maxKill = 0;
        int maxHelp = 0;
        int maxLock = 0;
        int maxUnLock = 0;
        int maxFire = 0;
        float maxMvp = 0;
        List<BattleRoleInfo> allBattleRoleInfo = new List<BattleRoleInfo>();
        // Every camp is gathered, so titles are judged across the whole battle even though only
        // own-camp members are shown.
        allBattleRoleInfo.AddRange(info.selfCamp.members);
        foreach (var item in info.otherCamps)
        {
            allBattleRoleInfo.AddRange(item.members);
        }

        foreach (var item in allBattleRoleInfo)
        {
            if (maxKill < item.touchCount)
                maxKill = item.touchCount;
            if (maxFire < item.busyCount)
                maxFire = item.busyCount;
            if (maxHelp < item.helpCount)
                maxHelp = item.helpCount;
            if (maxLock < item.lockCount)
                maxLock = item.lockCount;
            if (maxUnLock < item.unLockCount)
                maxUnLock = item.unLockCount;

            if (maxMvp < item.mvpScore)
                maxMvp = item.mvpScore;
        }

        foreach (var item in allBattleRoleInfo)
        {
            // Using <= against the maximum flags every tie. For example, help counts 3, 3 and 1
            // give a maximum of 3 and flag both roles with 3. The != 0 check stops an all-zero
            // stat from flagging everyone.
            if (maxHelp <= item.helpCount && maxHelp != 0)
            {
                helpList.Add(item.roleId);
            }
            if (maxLock <= item.lockCount && maxLock != 0)
            {
                lockList.Add(item.roleId);
            }
            if (maxUnLock <= item.unLockCount && maxUnLock != 0)
            {
                unLockList.Add(item.roleId);
            }
            if (maxKill <= item.touchCount && maxKill != 0)
            {
                killList.Add(item.roleId);
            }
            if (maxFire <= item.busyCount && maxFire != 0)
            {
                fireList.Add(item.roleId);
            }
            if (maxMvp <= item.mvpScore && maxMvp != 0)
            {
                mvp.Add(item.roleId);
            }
        }

        var playerRoleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        var allBattleRoleHashInfo = new List<Hashtable>();
        //自己的信息
        foreach (var item in info.selfCamp.members)
        {
            var infoRoleId = item.roleId;
            var tmpInfo = new Hashtable();
            tmpInfo.Add("info", item);
            if (killList.Contains(infoRoleId)) tmpInfo.Add("maxKill", true);
            if (fireList.Contains(infoRoleId)) tmpInfo.Add("maxFire", true);
            if (helpList.Contains(infoRoleId)) tmpInfo.Add("help", true);
            if (lockList.Contains(infoRoleId)) tmpInfo.Add("lock", true);
            if (unLockList.Contains(infoRoleId)) tmpInfo.Add("unlock", true);
            if (mvp.Contains(infoRoleId)) tmpInfo.Add("mvp", true);
            tmpInfo.Add("win", info.isWin);
            // The local player is inserted at index 0 so they always take slot 0.
            if (playerRoleId == infoRoleId)
                allBattleRoleHashInfo.Insert(0, tmpInfo);
            else
                allBattleRoleHashInfo.Add(tmpInfo);
        }
        // With two own-camp members, slots 0 and 1 are filled and slot 2 is locked; members past
        // the third are not shown.
        for (int i = 0; i < num; i++)
        {
            if (allBattleRoleHashInfo.Count <= i)
            {
                //锁定
                items[i].Lock();
            }
            else
            {
                items[i].Init(allBattleRoleHashInfo[i]);
            }
        }
    }
}

public class WindowJiesuanOutlineItem : UIInterfaceItem
{
    Hashtable hash;
    BattleRoleInfo info;
    public WindowJiesuanOutlineItem(UIInterface ins):base(ins)
    {
    }

    public override void Init(object param)
    {
        hash = param as Hashtable;
        info = hash.HashToObject<BattleRoleInfo>("info");

        var obj_player = getGameobject("obj_PlayerData");
        obj_player.SetActive(true);
        setText("txt_playrName", info.name);

        var obj_MVP = getGameobject("obj_optimum");
        // The mvp flag only drives this marker; SetBattleState draws no badge for it.
        obj_MVP.SetActive(hash.HashToBool("mvp"));

        SetModePreview();
        SetBattleState();
    }

    //设置玩家模型
    void SetModePreview()
    {
        // The win or lose animation id comes from the skin, chosen by the "win" entry copied from
        // the battle result.
        int defaultAnim = 0;
        if (hash.HashToBool("win"))
        {   //如果胜利
            defaultAnim = HeroSkinTools.GetHreoSkinAnimWinId(info.skinId);
        }
        else
        {
            defaultAnim = HeroSkinTools.GetHreoSkinAnimLoseId(info.skinId);
        }

        var tmpUi = new UIModelPreview(mInterface);
        tmpUi.setBelongToRole(info.roleId);
        tmpUi.ShowHeroModel(info.skinId, false);
        tmpUi.PlayHeroAnim(defaultAnim);
        tmpUi.SetWingModel(info.wingId);
        tmpUi.SetHeroHead(info.heroId);
        // Only the local player's level is animated from stored progress; other players get a
        // static level from the battle info.
        if (info.roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
            PlaySelfLevelAnim();
        else
            tmpUi.SetHeroLevel(info.heroId, 0, info.level);
    }
    //设置自己的英雄等级
    void PlaySelfLevelAnim()
    {
        // Level 1 and experience 0 are used when GetHeroLevelInfo reports an error.
        var preLevel = 1;
        var preExp = 0;
        setGameobjectActive("obj_level", true);
        var heroInfo = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroLevelInfo(info.heroId);
        if (!heroInfo.HashToBool("error"))
        {
            preLevel = heroInfo.HashToInt("level");
            preExp = heroInfo.HashToInt("exp");
        }
        setText("txt_level", "Lv." + preLevel);
        // Voice 2017 plays when the stored level is above BattingData.curUseHeroLevel.
        if (BattingData.curUseHeroLevel<preLevel)
        {
            playVoice(2017);
        }
        //得到当前等级需要经验
        var heroLvBean = BeanFactory.getHeroLevelBean(info.heroId, preLevel);
        var img_exp = getComponent<Image>("img_exp");

        var amount = 0f;
        if (heroLvBean == null)
        {
            img_exp.fillAmount = amount;
        }
        else
        {
            // Experience maps into the fill range 0.33 to 1.0. For example, 50 of 100 gives 0.5 ×
            // 0.67 + 0.33 = 0.665.
            amount = (float)BattingData.curUseHeroExp / heroLvBean.t_level_exp * 0.67f + 0.33f;
            // The bar animates only when the stored experience is above BattingData's. If the
            // level also rose, the animation starts at 0 instead of the old fill.
            if (BattingData.curUseHeroExp < preExp)
            {
                var from = amount;
                if (BattingData.curUseHeroLevel<preLevel)
                {
                    from = 0;
                }
                //升经验动画
                var to = (float)preExp / heroLvBean.t_level_exp * 0.67f + 0.33f;
                // Duration is the distance divided by 0.5, so the fill moves at 0.5 per second.
                // For example, 0.665 to 0.866 takes about 0.4 s.
                var time = (to - from) / (0.5f);
                DOTween.To(() => amount, (x) =>
                {
                    amount = x;
                    img_exp.fillAmount = amount;
                }, to, time);
                
                playVoice(2053);
            }
            else if(img_exp!=null)
            {
                img_exp.fillAmount = amount;
            }
        }
    }

    //设置动态称号
    void SetBattleState()
    {
        // Each set flag clones the template icon with its own sprite, so several badges can
        // appear. The template is hidden afterwards.
        var img_gloryIcon = getComponent<Image>("img_gloryIcon");
        if (hash.HashToBool("maxKill"))
            CreateBattleState(img_gloryIcon, "tb_ys_jisha");
        if (hash.HashToBool("maxFire"))
            CreateBattleState(img_gloryIcon, "tb_ys_huoliquankai");
        if (hash.HashToBool("help"))
            CreateBattleState(img_gloryIcon, "tb_ys_jiuyuan");
        if (hash.HashToBool("lock"))
            CreateBattleState(img_gloryIcon, "tb_ys_weikun");
        if (hash.HashToBool("unlock"))
            CreateBattleState(img_gloryIcon, "tb_ys_tuokun");
        img_gloryIcon.gameObject.SetActive(false);
    }

    void CreateBattleState(Image img, string imgName)
    {
        var image = GameObject.Instantiate<Image>(img);
        image.gameObject.SetActive(true);
        SingletonTemplate<Res>.Singleton.SetImageSprite(image, imgName);
        image.transform.SetParent(img.transform.parent);
        image.transform.localScale = Vector3.one;
        image.transform.localEulerAngles = Vector3.zero;
        image.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Only reveals obj_lock, if present; nothing else in the slot is changed.
    /// </summary>
    public void Lock()
    {
        var obj = getGameobject("obj_lock");
        if (obj != null)
        {
            obj.SetActive(true);
        }
    }
}
