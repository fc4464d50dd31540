/*
 * Shows the match room from the ResMatchRoles passed as the window parameter. onShow copies its
 * roles into mRoles, preselects the player's own hero and attributes, and builds one row per role
 * from a hidden template. It then binds MapService's match properties, whose replies edit mRoles;
 * SetRoles rebuilds every row from that list. Picks made in UISelectHero and MacthFightItemList
 * come back through SetSelfSelectHero and SetSelfItemInfo, which send requests to MapService.
 * Ready sends once and hides its button, and cancel hands MapService a callback that loads the
 * main UIScene.
 */
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// The match room, opened with the ResMatchRoles of the match: the roles in the room, the hero and
/// battle item pickers and the chosen hero's attributes. Selections go to the server through
/// MapService, whose match properties keep the room up to date; ready and cancel end the choosing.
/// </summary>
public class WindowReadyScreen : BaseUIWindow
{
    private UISelectHero mSelectHero;
    private MacthFightItemList mFightItemList;
    private MacthHeroAttribute mHeroAttribute;
    private UIInterface mRoleTemplate;
    /// <summary>
    /// The room's roles in display order. Server replies add, replace or remove entries here, and
    /// SetRoles draws only from this list.
    /// </summary>
    private List<MatchRole> mRoles;
    /// <summary>
    /// Rows that SetRoles made from mRoleTemplate, kept so the next SetRoles can destroy them
    /// before building again.
    /// </summary>
    private List<GameObject> mRoleObjs;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mSelectHero = new UISelectHero();
        mFightItemList = new MacthFightItemList(getComponent<UIInterface>("ins_fightItem"), this);
        mHeroAttribute = new MacthHeroAttribute(getComponent<UIInterface>("ins_attribute"));
        mRoleTemplate = getComponent<UIInterface>("ins_role");
        // The template itself stays hidden and only its copies are shown, so it never appears as
        // an extra role row.
        mRoleTemplate.gameObject.SetActive(false);
        mRoleObjs = new List<GameObject>();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mSelectHero = null;
        mFightItemList = null;
        mHeroAttribute = null;
        mRoleTemplate = null;
        mRoleObjs = null;
        mRoles = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_ready", OnClickReady);
        addButtonListener("btn_cancel", OnClickCancel);
        // Event 101074 is passed on to UISelectHero as a Hashtable. removeListeners drops the same
        // id and handler when the window's listeners are removed.
        SingletonTemplate<GED>.Singleton.ED.addListener(101074, OnHeroChange);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101074, OnHeroChange);
    }

    protected override void onShow()
    {
        base.onShow();
        // The as cast gives null for any parameter that is not a ResMatchRoles, and res.roles then
        // throws.
        ResMatchRoles res = mWinParam as ResMatchRoles;
        // A new list, so later adds and removes change this window's copy rather than the list
        // inside the response.
        mRoles = new List<MatchRole>(res.roles);
        setText("txt_type", SingletonTemplate<MapService>.Singleton.getFightTypeChinese(res.type));
        // Shown again on every open, because OnClickReady hides it.
        getGameobject("btn_ready").SetActive(true);

        mSelectHero.Init(getComponent<UIInterface>("ins_selectHero"), this);
        mFightItemList.Init(null);
        // If the player's role id is not among the roles, the hero picker gets no preselection and
        // the attribute panel is not set.
        MatchRole self = GetRole(SingletonTemplate<PlayerInfo>.Singleton.roleId);
        if (self != null)
        {
            mSelectHero.SelectHero(self.heroId, self.skinId);
            SetAttribute(self.heroId);
        }
        SetRoles();

        MapService map = SingletonTemplate<MapService>.Singleton;
        // Bound after the first SetRoles, so only later replies reach the handlers below, and each
        // of them edits mRoles.
        bindProperty(map.obs_resAddMatchRole, OnAddRole, false);
        bindProperty(map.obs_resRemoveMatchRole, OnRemoveRole, false);
        bindProperty(map.obs_resSelectHeroRes, OnSelectHeroRes, false);
        bindProperty(map.obs_resSelectItemRes, OnSelectItemRes, false);
        bindProperty(map.obs_resSendMatchRemain5, OnRemain5, false);
    }

    /// <summary>
    /// Called by UISelectHero when the player picks an owned hero or skin.
    /// </summary>
    public void SetSelfSelectHero(int heroId, int skinId)
    {
        // The player's own row is not changed here. It changes only when the server's
        // ResSelectHeroRes reaches OnSelectHeroRes, while the attribute panel updates at once.
        SingletonTemplate<MapService>.Singleton.reqSelectHero(heroId, skinId);
        SetAttribute(heroId);
    }

    /// <summary>
    /// Called by MacthFightItemList; 0 is no item.
    /// </summary>
    public void SetSelfItemInfo(int modelId)
    {
        SingletonTemplate<MapService>.Singleton.reqSelectBattleItem(modelId);
    }

    /// <summary>
    /// The hero's level attributes plus its rune page.
    /// </summary>
    void SetAttribute(int heroId)
    {
        // Ids are collected in order: the level row's attribute id first, then the rune page's
        // ids. A hero the player does not own, or one with no level row or rune page, adds
        // nothing, and an empty list still reaches SetInfo.
        List<int> ids = new List<int>();
        PlayerHeroData hero = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroInfo(heroId);
        if (hero != null)
        {
            t_hero_levelBean levelBean = BeanFactory.getHeroLevelBean(heroId, hero.level);
            if (levelBean != null)
            {
                ids.Add(levelBean.t_attributeId);
            }
        }
        RunePage page = SingletonTemplate<RuneSystem>.Singleton.GetRunePage(heroId);
        if (page != null)
        {
            ids.AddRange(page.GetRunBattributeIds());
        }
        mHeroAttribute.SetInfo(ids);
    }

    MatchRole GetRole(long roleId)
    {
        // Linear search where the first match wins; it returns null when the id is absent.
        foreach (MatchRole role in mRoles)
        {
            if (role.roleId == roleId)
            {
                return role;
            }
        }
        return null;
    }

    /// <summary>
    /// One copy of the role template per role: name, level, hero and whether ready.
    /// </summary>
    void SetRoles()
    {
        // Every row is destroyed and rebuilt, so a change to one role redraws them all, in mRoles
        // order.
        foreach (GameObject go in mRoleObjs)
        {
            GameObject.Destroy(go);
        }
        mRoleObjs.Clear();
        foreach (MatchRole role in mRoles)
        {
            UIInterface ui = GameObject.Instantiate(mRoleTemplate);
            // Each copy gets the template's parent, so the rows sit beside it in the same layout.
            Tools.SetParent(ui.transform, mRoleTemplate.transform.parent);
            ui.gameObject.SetActive(true);
            ui.setText("txt_name", role.name);
            ui.setText("txt_level", "Lv." + role.level);
            t_heroBean hero = BeanFactory.getHeroBean(role.heroId);
            // A heroId with no hero bean gives an empty name and leaves the avatar as the template
            // had it.
            ui.setText("txt_hero", hero != null ? hero.t_name : string.Empty);
            if (hero != null)
            {
                ui.setImage("img_hero", hero.t_avatar);
            }
            ui.getGameobject("obj_ready").SetActive(role.ready);
            mRoleObjs.Add(ui.gameObject);
        }
    }

    void OnAddRole(ResAddMatchRole res)
    {
        // A role that is already present is removed first, so a repeated add replaces it instead
        // of duplicating it, and the new entry goes last. For example, [A, B, C] with A added
        // again becomes [B, C, A'].
        MatchRole old = GetRole(res.role.roleId);
        if (old != null)
        {
            mRoles.Remove(old);
        }
        mRoles.Add(res.role);
        SetRoles();
    }

    void OnRemoveRole(ResRemoveMatchRole res)
    {
        MatchRole old = GetRole(res.roleId);
        if (old != null)
        {
            mRoles.Remove(old);
            SetRoles();
        }
    }

    void OnSelectHeroRes(ResSelectHeroRes res)
    {
        MatchRole old = GetRole(res.roleID);
        if (old != null)
        {
            // The whole MatchRole is replaced by res.data at the same index, which keeps the row
            // order. A reply for a role not in the room is dropped.
            mRoles[mRoles.IndexOf(old)] = res.data;
            SetRoles();
        }
    }

    void OnSelectItemRes(ResSelectBattleItemRes res)
    {
        MatchRole role = GetRole(res.roleID);
        if (role != null)
        {
            // Only the stored itemId changes. The rows do not show items, so there is no redraw.
            role.itemId = res.modelId;
        }
    }

    void OnRemain5(ResSendMatchRemain5 res)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("还有5秒开始战斗");
    }

    void OnHeroChange(BaseEvent e)
    {
        mSelectHero.OnHeroChange(e.Data as Hashtable);
    }

    void OnClickReady()
    {
        SingletonTemplate<MapService>.Singleton.reqReady(true);
        // Hidden so that ready is sent once per showing of the window.
        getGameobject("btn_ready").SetActive(false);
    }

    void OnClickCancel()
    {
        // The scene change happens only when MapService runs this callback.
        SingletonTemplate<MapService>.Singleton.reqCancelMatch(() =>
        {
            SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
        });
    }
}
