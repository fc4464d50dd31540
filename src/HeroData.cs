/*
 * Holds client-side state for a player's heroes, skins, wings, decorations and bombs, plus the
 * account record. HeroDataBase gives each item an optional countdown: a remaining time plus the
 * moment it was set, where -1 means there is no countdown. PlayerHeroData is filled from a server
 * HeroInfo. Its skins are then added one by one, and the owning PlayerHero attaches its wing,
 * decoration and bomb. PlayerInfo is the singleton account record. Its setters update fields and
 * then dispatch numbered events through GED so listeners can refresh, and its Init replaces the
 * player's PlayerHero with a new, empty one.
 */
using UnityEngine;
using System.Collections.Generic;
public class HeroDataBase
{
    public HeroDataBase(){}
    /// <summary>
    /// Seconds remaining at the moment it was set. -1 means no countdown, and PlayerHero's Has*
    /// checks treat -1 as permanent ownership.
    /// </summary>
    public int reminTime { get; private set; }

    /// <summary>
    /// Whole seconds of Time.time at the last SetReminTime call with a value other than -1. It is
    /// left unchanged (0 at first) when -1 is set.
    /// </summary>
    public int startTime { get; private set; }

    public void SetReminTime(int time)
    {
        this.reminTime = time;
        // Only a real countdown records its start, so -1 leaves startTime alone.
        if (this.reminTime != -1)
            startTime = (int)Time.time;
    }

    public string GetCountdown()
    {
        // Remaining = reminTime minus whole seconds elapsed since startTime. Example: reminTime
        // 3600, startTime 100, Time.time 160.7 gives elapsed (int)60.7 = 60, so 3540 is formatted.
        int remint = reminTime - ((int)(Time.time - startTime));
        // Expired countdowns come out negative and are shown as zero. So does the -1 case, because
        // elapsed time is never negative.
        if (remint < 0)
            remint = 0;
        return TimeUtils.SecondsToDayString_Tow(remint);
    }
}

public class PlayerHeroData : HeroDataBase
{
    /// <summary>
    /// Skin id sent by the server. It is resolved into defSkin only when curSkin is first read,
    /// because heroSkins is still empty right after Init.
    /// </summary>
    private int defSkinId;
    private HeroSkinInfo defSkin;
    
    public PlayerHeroData() {}

    public int heroId { get; private set; }

    public Dictionary<int, HeroSkinInfo> heroSkins { get; private set; }

    public Data.Beans.t_heroBean heroBean { get; private set; }

    public int level { get; private set; }

    public int exp { get; private set; }

    public HeroSkinInfo curSkin
    {
        // If the skin is not in heroSkins yet, GetSkinInfo logs and returns null. defSkin then
        // stays null, so the lookup is retried on the next read. SetSkin overrides the cached
        // value without changing defSkinId.
        get
        {
            if (defSkin == null)
                defSkin = GetSkinInfo(defSkinId);
            return defSkin;
        }
    }
    public WingData wing { get; private set; }

    public DecorateData decorate { get; private set; }

    public PopoData bomb { get; private set; }

    public RunePage runePage { get; private set; }

    /// <summary>
    /// Stored from the server and not read anywhere in this code.
    /// </summary>
    public bool experiment { get; private set; }
    
    /// <summary>
    /// Ownership flag used by PlayerHero.HasHero and GetPermanentHero instead of a countdown.
    /// </summary>
    public bool own { get; private set; }

    /// <summary>
    /// heroSkins is recreated empty on every call, so skins must be added after Init, which
    /// PlayerHero.AddHeroRes does from its per-hero skin lists. The hero's rune ids are also handed
    /// to RuneSystem, and the returned page is kept.
    /// </summary>
    public void Init(Message.HeroInfo heroInfo)
    {
        this.heroId = heroInfo.heroId;
        this.level = heroInfo.level;
        this.exp = heroInfo.exp;
        SetReminTime(heroInfo.reminTime);
        heroBean = BeanFactory.getHeroBean(heroId);
        heroSkins = new Dictionary<int, HeroSkinInfo>();
        defSkinId = heroInfo.skinId;
        this.experiment = heroInfo.experiment;
        this.own = heroInfo.own;
        this.runePage = SingletonTemplate<RuneSystem>.Singleton.AddRunePage(heroId, heroInfo.suneIds);
    }

    public HeroSkinInfo GetSkinInfo(int skinId)
    {
        HeroSkinInfo skin = null;
        // TryGetValue leaves skin null when the id is missing, which triggers the log below.
        heroSkins.TryGetValue(skinId, out skin);
        if (skin == null)
            Logger.err("玩家没有拥有这个皮肤:" + skinId);
        return skin;
    }

    public void AddSkin(HeroSkinInfo skin)
    {
        // Indexer assignment, so adding an id that is already present replaces the earlier entry
        // instead of throwing.
        heroSkins[skin.heroSkinId] = skin;
    }

    public void SetSkin(HeroSkinInfo skinInfo)
    {
        defSkin = skinInfo;
    }

    public void SetWing(WingData wing)
    {
        this.wing = wing;
    }

    public void SetDecorate(DecorateData decorate)
    {
        this.decorate = decorate;
    }

    public void SetPopo(PopoData popo)
    {
        bomb = popo;
    }

    /// <summary>
    /// Walks every skin row in the config table and keeps only the ones held in heroSkins. The
    /// result therefore follows table order, not the order skins were added.
    /// </summary>
    public List<HeroSkinInfo> GetSkinList()
    {
        var skinList = Data.Containers.GameDataManager.Instance.t_skinContainer.getList();
        List<HeroSkinInfo> ret = new List<HeroSkinInfo>();
        foreach (var skinBean in skinList)
        {
            var skinId = skinBean.t_id;
            HeroSkinInfo info = null;
            if (heroSkins.TryGetValue(skinId, out info))
                ret.Add(info);
        }
        return ret;
    }

    public void UpdateLevel(int level, int exp)
    {
        this.level = level;
        this.exp = exp;
    }
}

/// <summary>
/// Skin entry keyed by heroSkinId. Its config bean is looked up once, at construction.
/// </summary>
public class HeroSkinInfo :  HeroDataBase
{
    public HeroSkinInfo(Message.DecorateInfo skinInfo)
    {
        this.heroSkinId = skinInfo.id;
        SetReminTime(skinInfo.reminTime);
        skinBean = BeanFactory.getSkinBean(heroSkinId);
    }

    public int heroSkinId { get; private set; }

    public Data.Beans.t_skinBean skinBean { get; private set; }
    
}

public class WingData : HeroDataBase
{
    /// <summary>
    /// The bean is resolved from info.id at construction. The id itself is not kept as a field.
    /// </summary>
    public WingData(Message.DecorateInfo info)
    {
        bean = BeanFactory.getWingBean(info.id);
        SetReminTime(info.reminTime);
    }

    public Data.Beans.t_wingBean bean { get; private set; }
}

public class DecorateData : HeroDataBase
{
    /// <summary>
    /// Same pattern as WingData: the bean is looked up by info.id, then the countdown starts.
    /// </summary>
    public DecorateData(Message.DecorateInfo info)
    {
        bean = BeanFactory.getDecorateBean(info.id);
        SetReminTime(info.reminTime);
    }

    public Data.Beans.t_decorateBean bean { get; private set; }
}

public class PopoData : HeroDataBase
{
    /// <summary>
    /// Unlike the other items, a bomb also carries a level from the server.
    /// </summary>
    public PopoData(Message.MsgBombInfo info)
    {
        bean = BeanFactory.getBombBean(info.id);
        this.level = info.level;
        SetReminTime(info.reminTime);
    }

    public Data.Beans.t_bombBean bean { get; private set; }

    public int level { get; private set; }

    /// <summary>
    /// The id argument is not used. The bean chosen at construction stays, and only the countdown
    /// restarts and the level changes.
    /// </summary>
    public void UpdateBomb(int id, int remintime, int level)
    {
        SetReminTime(remintime);
        this.level = level;
    }
}

/// <summary>
/// 玩家信息对象
/// </summary>
public class PlayerInfo : SingletonTemplate<PlayerInfo>
{
    /// <summary>
    /// Built-in avatar index, set by setLocalHead together with headType 0. setHeadUrl instead sets
    /// headUrl and headType 1.
    /// </summary>
    public int headId { get; private set; }

    public string headUrl { get; private set; }

    public long roleId { get; private set; }

    // 唯一ID
    public string userId { get; private set; }

    // 名字
    public string name { get; private set; }

    // 等级
    public int level { get; private set; }

    // 头衔
    public int title { get; private set; }

    // 钻石
    public long diamond { get; private set; }
    // 金币
    public long gold { get; private set; }
    // 点券
    public long rmb { get; private set; }
    // 铭文碎片
    public long rune { get; private set; }
    // 令牌
    public string token {get;private set;}
    // 英雄数据
    public PlayerHero playerHero { get; private set; }

    // 性别 :0 男性,1 女性
    public int sex { get; private set; }

    // 个性签名
    public string signature { get; private set; }

    // 地点
    public string site { get; private set; }

    // 排名
    public int rankValue { get; private set; }

    /// <summary>
    /// Raw experience from the server. Unlike level, changing it does not refresh userLevelBean.
    /// </summary>
    public int exp { get; private set; }

    /// <summary>
    /// Raw bytes stored as received, from Init or setVoice.
    /// </summary>
    public byte[] voice { get; private set; }

    public int headType { get; private set; }

    /// <summary>
    /// Set by setDoubleTime with type 1. The time value is stored exactly as given.
    /// </summary>
    public int doubleGold { get; private set; }

    /// <summary>
    /// Set by setDoubleTime with type 0.
    /// </summary>
    public int doubleExp { get; private set; }

    public int curServiceId { get; private set; }

    public string curServiceName { get; private set; }
    
    public int createTime { get; private set; }

    /// <summary>
    /// Config row for the current level. It is refreshed whenever level changes through Init or
    /// setPlayerLevel.
    /// </summary>
    public Data.Beans.t_user_levelBean userLevelBean { get; private set; }
    
    /// <summary>
    /// Starts from the server value. Locally it can only be turned on, through SetGuideOver.
    /// </summary>
    public bool guideOver { get; private set; }

    // 设置账户信息
    public void Init(Message.ResPlayerInfo info)
    {
        // Copies the server record field by field. sex, title, site and rankValue are not part of
        // it and keep whatever they held before, and token is set separately through SetToken.
        roleId = info.roleId;
        userId = info.userId;
        name = info.name;
        level = info.level;
        diamond = info.diamond;
        gold = info.gold;
        rmb = info.rmb;
        headId = info.headId;
        exp = info.exp;
        voice = info.voice;
        headUrl = info.headUrl;
        signature = info.sign;
        headType = info.headType;
        // The rune balance comes from the server field mwsp.
        rune = info.mwsp;
        curServiceId = info.serverId;
        curServiceName = info.serverName;
        createTime = info.createTime;
        guideOver = info.guideOver;
        // Event 101015 is dispatched only when the server marks the role as newly created.
        if (info.create)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101015, null);
        }
        // Only a non-empty URL is registered with HeadImgManager, keyed by roleId.
        if (!headUrl.isNullOrEmpty())
        {
            SingletonTemplate<HeadImgManager>.Singleton.addDataToList(roleId, headUrl);
        }
        // A new PlayerHero replaces any earlier one. It stays empty until its own Init and
        // AddPopoList run, and its constructor subscribes to LoginService responses.
        playerHero = new PlayerHero();
        userLevelBean = BeanFactory.getUserLevelBean(level);
		// Analytics setup runs last, and any exception it throws is swallowed so it cannot abort
		// the account load.
		try
		{
			SingletonTemplate<TalkingDataMrg>.Singleton.initTalkingData();
			
		}catch{}
    }

    /// <summary>
    /// All four balances are replaced together, then a single 101029 event is sent, so listeners
    /// never see a half-updated set.
    /// </summary>
    public void setPlayerGolds(long goldValue, long diamondValue, long rmbValue, long runeValue)
    {
        gold = goldValue;
        diamond = diamondValue;
        rmb = rmbValue;
        rune = runeValue;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101029, null);
    }

    public void SetToken(string token)
    {
        this.token = token;
    }

    public void SetUserId(string userId)
    {
        this.userId = userId;
    }

    public void setVoice(byte[] voice)
    {
        this.voice = voice;
    }

    public void setPlayerName(string newName)
    {
        // Name, signature, level and sex changes all share event 101027.
        name = newName;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101027, null);
    }

    public void setPlayerSignature(string content)
    {
        signature = content;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101027, null);
    }

    /// <summary>
    /// The level bean is refreshed before the events fire, so handlers read the new row. Both
    /// 101027 and 101028 are dispatched.
    /// </summary>
    public void setPlayerLevel(int level)
    {
        this.level = level;
        this.userLevelBean = BeanFactory.getUserLevelBean(level);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101027, null);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101028, null);
    }

    public void setPlayerSex(int sex)
    {
        this.sex = sex;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101027, null);
    }

    public void setHeadUrl(string url)
    {
        // The URL is registered under roleId, so roleId must already be set by Init. The
        // dispatched payload is the new headType.
        headUrl = url;
        SingletonTemplate<HeadImgManager>.Singleton.addDataToList(roleId, headUrl);
        headType = 1;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101032, headType);
    }

    public void setLocalHead(int headId)
    {
        this.headId = headId;
        // headType 0 tells listeners to show the built-in avatar headId rather than headUrl.
        headType = 0;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101032, headType);
    }

    /// <summary>
    /// type 0 sets doubleExp and type 1 sets doubleGold. Any other type changes nothing, but 101034
    /// is still dispatched.
    /// </summary>
    public void setDoubleTime(int type, int time)
    {
        if (type == 0)
            doubleExp = time;
        else if (type == 1)
            doubleGold = time;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101034, null);
    }
    
    public void SetGuideOver()
    {
        guideOver = true;
    }

    public string getSexImgName(int sex)
    {
        // Both labels are read from global config rows 1025 and 1026 on every call.
        string male = BeanFactory.getGlobalBean(1025).t_string_param;
        string female = BeanFactory.getGlobalBean(1026).t_string_param;
        // 0 returns the first label, while 1 and any other value return the second.
        if (sex == 0)
            return male;
        else if (sex == 1)
            return female;
        else
            return female;
    }

    /// <summary>
    /// Expects exactly four comma-separated fields in the SDK location string and uses the third
    /// and fourth, otherwise it returns 未知. Example: "a,b,X省,Y" becomes "X.Y", because 省 is removed
    /// from the third field.
    /// </summary>
    public string getPlayerSiteByIp()
    {
        string address = SDKHandler.Get.playerLoactionInfo;
        if (string.IsNullOrEmpty(SDKHandler.Get.playerLoactionInfo))
            return "未知";
        string[] address_stings = address.split(',');
        if (address_stings.Length != 4)
            return "未知";
        string position = address_stings[2].Replace("省", string.Empty);
        string city = address_stings[3];
        return position + "." + city;
    }

    public bool getPlayerMoneyIsEnough(MoneyType type, int targetValue)
    {
        // Compares one balance with targetValue as a long. A MoneyType outside the four cases
        // returns false.
        switch (type)
        {
            case MoneyType.gold:
                {
                    return gold >= targetValue;
                }
            case MoneyType.rmb:
                {
                    return rmb >= targetValue;
                }
            case MoneyType.diamond:
                {
                    return diamond >= targetValue;
                }
            case MoneyType.rune:
                {
                    return rune >= targetValue;
                }
        }
        return false;
    }

    /// <summary>
    /// Checks a mall entry by its item type. Type 1 checks the hero's own flag, 2 a permanent skin,
    /// 4 a permanent decoration and 5 a permanent wing, and every other type returns false. Because
    /// skin, decoration and wing checks require reminTime -1, time-limited items count as not
    /// owned.
    /// </summary>
    public bool getPlayerIsHaveMallStoreItem(int mallId)
    {
        Data.Beans.t_mallBean bean = BeanFactory.getMallBean(mallId);
        switch (bean.t_item_type)
        {
            case 1:
                {
                    int t_heroId = bean.t_item_id;
                    return playerHero.HasHero(t_heroId);
                }
            case 2:
                {
                    int t_skinId = bean.t_item_id;
                    var skinInfo = BeanFactory.getSkinBean(t_skinId);
                    int t_heroId = skinInfo.t_heroId;
                    return playerHero.HasHeroSkin(t_skinId);
                }
            case 4:
                {
                    int t_decorateId = bean.t_item_id;
                    return playerHero.HasDecorate(t_decorateId);
                }
            case 5:
                {
                    return playerHero.HasWing(bean.t_item_id);
                }
        }
        return false;
    }

    public string getMoneyImgNameByType(MoneyType type)
    {
        // Names use the "atlas;image" form, and an unknown type falls back to the gold image.
        switch (type)
        {
            case MoneyType.gold:
                return "atlas_public;m0";
            case MoneyType.diamond:
                return "atlas_public;m1";
            case MoneyType.rmb:
                return "atlas_public;m2";
            case MoneyType.rune:
                return "atlas_public;m3";
        }
        return "atlas_public;m0";
    }

    public string getMoneyStringNameByType(MoneyType type)
    {
        // An unknown type falls back to the gold label.
        switch (type)
        {
            case MoneyType.gold:
                return "金币";
            case MoneyType.diamond:
                return "钻石";
            case MoneyType.rmb:
                return "点卷";
            case MoneyType.rune:
                return "铭文碎片";
        }
        return "金币";
    }

    public long getMoneyCountByType(MoneyType type)
    {
        // Starts at 0, so an unknown type reports a zero balance.
        long Value = 0;
        switch (type)
        {
            case MoneyType.diamond:
                {
                    Value = diamond;
                }
                break;
            case MoneyType.gold:
                {
                    Value = gold;
                }
                break;
            case MoneyType.rmb:
                {
                    Value = rmb;
                }
                break;
            case MoneyType.rune:
                {
                    Value = rune;
                }
                break;
        }
        return Value;
    }

}
