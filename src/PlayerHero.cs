/*
 * Keeps the player's heroes and cosmetic items in maps keyed by id, and links each hero to its
 * equipped wing, decoration, bomb and skins. Init rebuilds the wing, decoration, hero and skin
 * maps from a server hero list in that order, so heroes find their wing and decoration and skins
 * attach to heroes already present. Bombs arrive separately through AddPopoList and survive Init.
 * Every skin is also remembered by hero id, so a hero added later by AddHeroRes from a
 * LoginService response still picks up its skins. The Has* item queries count an item as owned
 * only when its countdown is -1, and the response handlers and AddBomb dispatch event 101074 with
 * a type and an id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerHero
{
    /// <summary>
    /// Every skin added so far, grouped by the id of the hero it belongs to, whether or not that
    /// hero is present yet. AddHeroRes copies a hero's group into the new hero. It is cleared by
    /// Init.
    /// </summary>
    private Dictionary<int, List<HeroSkinInfo>> notOwnHeroSkinDatas;

    /// <summary>
    /// Only heroDatas, popoDatas and the per-hero skin map exist after construction. wingDatas,
    /// decorateDatas and skinDatas are created by Init, so Init must run before anything reads or
    /// adds to them.
    /// </summary>
    public PlayerHero()
    {
        heroDatas = new Dictionary<int, PlayerHeroData>();
        popoDatas = new Dictionary<int, PopoData>();
        notOwnHeroSkinDatas = new Dictionary<int, List<HeroSkinInfo>>();

        // Subscribes the response handlers so that items and heroes pushed by the server reach
        // AddDecorate and AddHeroRes.
        SingletonTemplate<LoginService>.Singleton.decorateRes.removeListener(AddDecorate);
        SingletonTemplate<LoginService>.Singleton.decorateRes.addListener(AddDecorate);
        SingletonTemplate<LoginService>.Singleton.addHeroRes.removeListener(AddHeroRes);
        SingletonTemplate<LoginService>.Singleton.addHeroRes.addListener(AddHeroRes);
    }

    public Dictionary<int, PlayerHeroData> heroDatas { get; private set; }

    public Dictionary<int, WingData> wingDatas { get; private set; }

    public Dictionary<int, DecorateData> decorateDatas { get; private set; }

    public Dictionary<int, PopoData> popoDatas { get; private set; }

    public Dictionary<int, HeroSkinInfo> skinDatas { get; private set; }

    public void Init(Message.ResSendHeroList res)
    {
        // All maps except popoDatas are recreated, so bombs added earlier stay available for
        // linking to heroes.
        wingDatas = new Dictionary<int, WingData>();
        decorateDatas = new Dictionary<int, DecorateData>();
        heroDatas = new Dictionary<int, PlayerHeroData>();
        skinDatas = new Dictionary<int, HeroSkinInfo>();
        notOwnHeroSkinDatas.Clear();

        foreach (var wing in res.wings)
            AddWing(wing);

        foreach (var decorate in res.decorates)
            AddDecorate(decorate);

        // Heroes come after wings and decorations so AddHeroRes can link them. A hero's bomb is
        // linked only if it is already in popoDatas.
        foreach (var hero in res.heros)
            AddHeroRes(hero);

        // Skins come last, so each one attaches to its hero if present and is also recorded for
        // heroes added later.
        foreach (var skin in res.skins)
            AddSkin(skin);
    }

    public void AddPopoList(List<Message.MsgBombInfo> bombInfos)
    {
        foreach (var bombInfo in bombInfos)
            AddBomb(bombInfo);
    }

    /// <summary>
    /// An unknown hero gives -1 instead of a skin id.
    /// </summary>
    public int GetHeroCurSkinId(int heroId)
    {
        var heroInfo = GetHeroInfo(heroId);
        if (heroInfo == null)
            return -1;
        return heroInfo.curSkin.heroSkinId;
    }

    public void UpdateHeroLevel(int heroId, int level, int curExp)
    {
        var hero = GetHeroInfo(heroId);
        if (hero == null)
            return;
        hero.UpdateLevel(level, curExp);
    }

    /// <summary>
    /// Logs and returns null for an unknown hero. The callers here treat null as "do nothing" or as
    /// an error entry.
    /// </summary>
    public PlayerHeroData GetHeroInfo(int heroId)
    {
        if (heroDatas.ContainsKey(heroId))
            return heroDatas[heroId];
        else
            Logger.err("玩家没有拥有这个英雄:" + heroId);
        return null;
    }

    /// <summary>
    /// Returns whichever entry the dictionary enumerates first, or null when there are no heroes.
    /// This is not tied to hero id order.
    /// </summary>
    public PlayerHeroData GetFristHeroInfo()
    {
        foreach (var it in heroDatas)
            return it.Value;
        return null;
    }

    /// <summary>
    /// Picks the map by the requested type. A skin is found by going from its config bean to its
    /// hero and then to that hero's heroSkins, so a skin whose hero is absent returns null even if
    /// it is in skinDatas. Other types are looked up directly, and an unsupported T returns null.
    /// </summary>
    public T GetDecorateData<T>(int id) where T : HeroDataBase
    {
        if (typeof(T) == typeof(HeroSkinInfo))
        {
            var bean = BeanFactory.getSkinBean(id);
            if (bean == null)
                return null;
            PlayerHeroData hero = null;
            heroDatas.TryGetValue(bean.t_heroId, out hero);
            if (hero == null)
                return null;
            HeroSkinInfo skin = null;
            hero.heroSkins.TryGetValue(id, out skin);
            return skin as T;
        }
        if (typeof(T) == typeof(WingData))
        {
            WingData wing = null;
            wingDatas.TryGetValue(id, out wing);
            return wing as T;
        }
        if (typeof(T) == typeof(DecorateData))
        {
            DecorateData decorate = null;
            decorateDatas.TryGetValue(id, out decorate);
            return decorate as T;
        }
        if (typeof(T) == typeof(PopoData))
        {
            PopoData popo = null;
            popoDatas.TryGetValue(id, out popo);
            return popo as T;
        }
        return null;
    }

    /// <summary>
    /// A bomb the player does not have is reported as level 1.
    /// </summary>
    public int GetPopoLevel(int bombId)
    {
        PopoData popo = null;
        popoDatas.TryGetValue(bombId, out popo);
        if (popo != null)
            return popo.level;
        return 1;
    }

    /// <summary>
    /// The hero is stored before Init, and a repeated heroId replaces the earlier object. Wing,
    /// decoration and bomb are looked up again, each left null when not found, and skins are
    /// re-attached from the per-hero lists.
    /// </summary>
    private void AddHeroRes(Message.HeroInfo info)
    {
        var hero = new PlayerHeroData();
        heroDatas[info.heroId] = hero;
        hero.Init(info);

        WingData wing = null;
        wingDatas.TryGetValue(info.wingId, out wing);
        hero.SetWing(wing);

        DecorateData decorate = null;
        decorateDatas.TryGetValue(info.decorateId, out decorate);
        hero.SetDecorate(decorate);
        
        PopoData popo = null;
        popoDatas.TryGetValue(info.bombId, out popo);
        hero.SetPopo(popo);

        List<HeroSkinInfo> skinList = null;
        if (notOwnHeroSkinDatas.TryGetValue(info.heroId, out skinList))
        {
            foreach (var skin in skinList)
                hero.AddSkin(skin);
        }
        // Two 101074 events are sent, one for the hero and one for its current skin id.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101074, HashtableExtensions.GetHash(new object[] { "type", DecorateType.Hero, "id", info.heroId }));
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101074, HashtableExtensions.GetHash(new object[] { "type", DecorateType.Skin, "id", info.skinId }));
    }

    /// <summary>
    /// One 101074 event is dispatched for any type. Types other than Skin, Wing and Decorate reach
    /// the event without being stored.
    /// </summary>
    private void AddDecorate(Message.ResAddDecorate res)
    {
        var info = res.decorate;
        var type = (DecorateType)res.type;
        switch (type)
        {
            case DecorateType.Skin:
                AddSkin(info);
                break;
            case DecorateType.Wing:
                AddWing(info);
                break;
            case DecorateType.Decorate:
                AddDecorate(info);
                break;
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101074, HashtableExtensions.GetHash(new object[] { "type", type, "id", info.id }));
    }

    private void AddWing(Message.DecorateInfo info)
    {
        var wing = new WingData(info);
        // Indexer assignment, so re-sending an id replaces the stored wing.
        wingDatas[info.id] = wing;
    }

    private void AddDecorate(Message.DecorateInfo info)
    {
        DecorateData wing = new DecorateData(info);
        // Same replace-by-id rule as for wings.
        decorateDatas[info.id] = wing;
    }

    /// <summary>
    /// Replaces any bomb with the same id and dispatches a 101074 event of type Bomb. It is public,
    /// unlike the other adders.
    /// </summary>
    public void AddBomb(Message.MsgBombInfo info)
    {
        var bomb = new PopoData(info);
        popoDatas[info.id] = bomb;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101074, HashtableExtensions.GetHash(new object[] { "type", DecorateType.Bomb, "id", info.id }));
    }

    /// <summary>
    /// Unknown ids are ignored. Otherwise the countdown restarts and the level changes, while the
    /// bean stays as it was.
    /// </summary>
    public void UpdateBomb(int id, int remintime, int level)
    {
        PopoData bomb = null;
        popoDatas.TryGetValue(id, out bomb);
        if (bomb == null)
            return;
        bomb.UpdateBomb(id, remintime, level);
    }

    /// <summary>
    /// A skin whose id has no config bean is dropped. Otherwise it goes into skinDatas, into its
    /// hero's per-hero list (created on first use) and, when the hero is present, into that hero's
    /// heroSkins. Re-adding an id appends it to the list again, but the hero keeps one entry per
    /// id.
    /// </summary>
    private void AddSkin(Message.DecorateInfo info)
    {
        var bean = BeanFactory.getSkinBean(info.id);
        if (bean == null)
            return;
        var skin = new HeroSkinInfo(info);
        skinDatas[skin.heroSkinId] = skin;

        PlayerHeroData hero = null;
        heroDatas.TryGetValue(bean.t_heroId, out hero);
        List<HeroSkinInfo> notOwnSkins = null;
        if (notOwnHeroSkinDatas.TryGetValue(bean.t_heroId, out notOwnSkins) == false)
        {
            notOwnSkins = new List<HeroSkinInfo>();
            notOwnHeroSkinDatas.Add(bean.t_heroId, notOwnSkins);
        }
        notOwnSkins.Add(skin);
        if (hero == null)
            return;
        hero.AddSkin(skin);
    }
    
    /// <summary>
    /// A missing hero does nothing. A skin or bomb id the player lacks leaves the current choice
    /// unchanged, while a missing wing or decoration id clears it to null.
    /// </summary>
    public void SetHeroDefDressup(int heroId, DecorateType type, int id)
    {
        PlayerHeroData hero = null;
        heroDatas.TryGetValue(heroId, out hero);
        if (hero == null)
            return;
        switch (type)
        {
            case DecorateType.Skin:
                HeroSkinInfo skin = null;
                hero.heroSkins.TryGetValue(id, out skin);
                if (skin == null)
                    return;
                hero.SetSkin(skin);
                break;
            case DecorateType.Wing:
                WingData wing = null;
                wingDatas.TryGetValue(id, out wing);
                hero.SetWing(wing);
                break;
            case DecorateType.Decorate:
                DecorateData decorate = null;
                decorateDatas.TryGetValue(id, out decorate);
                hero.SetDecorate(decorate);
                break;
            case DecorateType.Bomb:
                PopoData popo = null;
                popoDatas.TryGetValue(id, out popo);
                if (popo == null)
                    return;
                hero.SetPopo(popo);
                break;
        }
    }

    /// <summary>
    /// Heroes use the own flag rather than a countdown, so a listed but not owned hero returns
    /// false.
    /// </summary>
    public bool HasHero(int heroId)
    {
        PlayerHeroData hero = null;
        heroDatas.TryGetValue(heroId, out hero);
        if (hero == null)
            return false;
        return hero.own;
    }

    public bool HasHeroSkin(int skinId)
    {
        HeroSkinInfo skinInfo = null;   
        if (skinDatas.TryGetValue(skinId, out skinInfo))
        {
            // Owned means present with reminTime -1, so time-limited skins return false.
            return skinInfo.reminTime == -1;
        }
        return false;
    }

    public bool HasWing(int wingId)
    {
        WingData wingInfo = null;
        wingDatas.TryGetValue(wingId, out wingInfo);
        if (wingInfo == null)
            return false;

        // Same rule: only a wing without a countdown counts as owned.
        return wingInfo.reminTime == -1;
    }
    
    public bool HasDecorate(int decorateId)
    {
        DecorateData decorateInfo = null;
        decorateDatas.TryGetValue(decorateId, out decorateInfo);
        if (decorateInfo == null)
            return false;

        return decorateInfo.reminTime == -1;
    }

    public bool HasPopo(int popoId)
    {
        PopoData popoInfo = null;
        popoDatas.TryGetValue(popoId, out popoInfo);
        if (popoInfo == null)
            return false;

        return popoInfo.reminTime == -1;
    }
    
    /// <summary>
    /// Heroes with own set, in dictionary enumeration order.
    /// </summary>
    public List<PlayerHeroData> GetPermanentHero()
    {
        List<PlayerHeroData> ret = new List<PlayerHeroData>();
        foreach (var it in heroDatas)
        {
            if (!it.Value.own)
                continue;
            ret.Add(it.Value);
        }
        return ret;
    }

    /// <summary>
    /// Searches the flat skinDatas map, so unlike GetDecorateData it also finds skins whose hero is
    /// absent.
    /// </summary>
    public bool GetSkin(int id, out HeroSkinInfo info)
    {
        return skinDatas.TryGetValue(id, out info);
    }

    public Hashtable GetHeroLevelInfo(int heroId)
    {
        Hashtable ret = new Hashtable();
        var hero = GetHeroInfo(heroId);
        if (hero == null)
        {
            ret.Add("error", true);
            return ret;
        }
       
        // The level row key is heroId * 100 + level. For example, hero 12 at level 5 reads row
        // 1205.
        var levelBean = BeanFactory.getHeroLevelBean(heroId * 100 +hero.level);
        ret.Add("level", hero.level);
        ret.Add("exp", hero.exp);
        ret.Add("levelExp", levelBean.t_level_exp);
        return ret;
    }

    /// <summary>
    /// Walks the hero config table and keeps the heroes present, so the result follows table order.
    /// </summary>
    public List<PlayerHeroData> GetHeroList()
    {
        var userHeroList = Data.Containers.GameDataManager.Instance.t_heroContainer.getList();
        List<PlayerHeroData> ret = new List<PlayerHeroData>();
        foreach (var userHero in userHeroList)
        {
            var heroId = userHero.t_id;
            PlayerHeroData hero = null;
            if (heroDatas.TryGetValue(heroId, out hero))
                ret.Add(hero);
        }
        return ret;
    }

    public List<PopoData> GetPopoList()
    {
        // Same as GetHeroList, but over the bomb table and popoDatas.
        var popoBeans = Data.Containers.GameDataManager.Instance.t_bombContainer.getList();
        List<PopoData> ret = new List<PopoData>();
        foreach (var bombBean in popoBeans)
        {
            var bombId = bombBean.t_id;
            PopoData popo = null;
            if (popoDatas.TryGetValue(bombId, out popo))
                ret.Add(popo);
        }
        return ret;
    }

    public static string DecorateTypeToName(DecorateType type)
    {
        // Chinese display label for each type. An unknown type gives 未知.
        switch (type)
        {
            case DecorateType.Hero:
                return "英雄";
            case DecorateType.Skin:
                return "皮肤";
            case DecorateType.Wing:
                return "背饰";
            case DecorateType.Decorate:
                return "装饰";
            case DecorateType.Bomb:
                return "泡泡";
        }
        return "未知";
    }
}
