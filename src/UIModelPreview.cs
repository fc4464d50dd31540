/*
 * Drives a hero preview panel. PreviewManager renders a hero skin model into the raw_hero
 * RawImage, along with bomb, wing, decoration and background layers, while nearby level, skill,
 * item, head and name widgets are filled from BeanFactory rows. ShowHeroModel records the current
 * skin and hero, and later calls rely on them: SetWingModel and playWingShowAnm read that skin's
 * animation ids and drive heroAnim, so a model must be shown first. Dragging the hero image spins
 * the model, and the buttons open explanation popups for the ids that SetHeroSkill and
 * SetPropsItem store.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class UIModelPreview : UIInterfaceItem
{
    RawImage raw_hero;
    RawImage raw_popo;
    GameObject obj_show;
    HeroAnimation heroAnim;

    /// <summary>
    /// -1 means no model yet. ShowHeroModel compares against these values to skip reloading the
    /// same skin and to choose between the show and ready animations.
    /// </summary>
    int curSkinId = -1;
    int curHeroId = -1;

    int itemID;
    int skillOne;
    int skillTwo;
    Button btnItem;
    Button btnSkill1;
    Button btnSkill2;

    /// <summary>
    /// Copied into each newly loaded HeroAnimation, so setBelongToRole must run before
    /// ShowHeroModel to affect that model.
    /// </summary>
    long roleId;
    public UIModelPreview(UIInterface ins) : base(ins)
    {
        // Removes the raw_hero preview when the UI object is destroyed. The notifier holds only
        // one callback, so this replaces any earlier one on that GameObject.
        ins.gameObject.getOrAddComponent<GameObjectDestroyNotify>().AddDestryCallback(OnDestroy);
        raw_hero = getComponent<RawImage>("raw_hero");
        raw_popo = getComponent<RawImage>("raw_popo");
        obj_show = getGameobject("obj_show");
        addButtonListener("btn_item", onBtnItemExp);
        addButtonListener("btn_skill1", onBtnSkillOne);
        addButtonListener("btn_skill2", onBtnSkillTwo);
        // The drag factor shrinks as the screen widens: at 1280 pixels wide it is 0.8, and at 1920
        // it is about 0.53 degrees per unit of horizontal drag.
        heroRotateRota = (1280f / Screen.width) * 0.8f;
        raw_hero.raycastTarget = true;
        // The raycast target must be on for the image to receive the drag events that rotate the
        // model.
        UGUIEventLestener.Get(raw_hero.gameObject).onDrag = ClickHero;
        SetDecorateBackground("zsk_bj01");
    }

    float heroRotateRota = 1f;

    void ClickHero(Vector2 vc2)
    {
        if (heroAnim == null) return;
        // Dragging right turns the model negatively about Y; a drag x of 50 at factor 0.8
        // subtracts 40 degrees.
        float rota = vc2.x * heroRotateRota;
        heroAnim.transform.localEulerAngles += new Vector3(0, -rota, 0);
    }


    void onBtnItemExp()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openItemExlpain(PublicSkillItemExplain.Item, itemID, getGameobject("btn_item"));
    }

    void onBtnSkillOne()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openItemExlpain(PublicSkillItemExplain.Skill, skillOne, getGameobject("btn_skill1"));
    }

    void onBtnSkillTwo()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openItemExlpain(PublicSkillItemExplain.Skill, skillTwo, getGameobject("btn_skill2"));
    }

    public virtual void ShowHeroModel(int skinId, bool isPlayDefAnim = true)
    {
        // Reshowing the current skin returns here, so no animation replays even when isPlayDefAnim
        // is set.
        if (curSkinId == skinId) return;

        raw_hero.gameObject.SetActive(true);
        string bundleName = HeroSkinTools.GetHeroSkinModelName(skinId);
        GameObject hero = SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, bundleName, PreviewManager.Type.Hero);
        // A failed load leaves curSkinId and curHeroId unchanged, so the next call with this skin
        // tries again.
        if (hero == null)
        {
            return;
        }

        int heroId = HeroSkinTools.GetSkinHeroId(skinId);

        heroAnim = hero.getComponent<HeroAnimation>();
        heroAnim.roleId = roleId;
        if (isPlayDefAnim)
        {
            int animId = 0;
            // Switching skins on the hero already shown plays the skin's show animation; the first
            // model, or a different hero, plays the ready animation instead.
            if (heroId == curHeroId && curHeroId != -1)
            {
                animId = HeroSkinTools.GetHeroSkinShowAnimId(skinId);
            }
            else
            {
                animId = HeroSkinTools.GetHeroSkinReadyAnimId(skinId);
            }
            heroAnim.Play(animId);
        }
        if (obj_show != null) obj_show.SetActive(true);
        curSkinId = skinId;
        curHeroId = heroId;
        // The model is moved far off-screen and put back 0.1 seconds later. The callback checks
        // for null because the model may have been destroyed by then.
        Vector3 temp = hero.transform.position;
        hero.transform.position = new Vector3(-100000, -100000, 0);
        CoroutineManager.Singleton.delayedCall(0.1f, () =>
        {
            if (hero == null) return;
            hero.transform.position = temp;
        });
    }

    public void setBelongToRole(long id)
    {
        this.roleId = id;
    }

    /// <summary>
    /// Needs heroAnim, which exists only after ShowHeroModel has loaded a model.
    /// </summary>
    public void playHreoSkinAnimWin(int skin)
    {
        int animId = HeroSkinTools.GetHreoSkinAnimWinId(skin);
        heroAnim.Play(animId);
    }

    public void PlayHeroAnim(int animid)
    {
        heroAnim.Play(animid);
    }

    public virtual void ShowHeroDefaultModel(int heroId, bool isPlayDefAnim = true)
    {
        int skinId = HeroSkinTools.GetHeroNormalSkinId(heroId);
        ShowHeroModel(skinId,isPlayDefAnim);
    }

    public void SetHeroLevel(int heroId, int curExp, int level)
    {
        GameObject obj_level = getGameobject("obj_level");
        if (obj_level != null)
        {
            obj_level.SetActive(true);
        }
        Image img_exp = getComponent<Image>("img_exp");
        setText("txt_level", "Lv." + level);

        t_hero_levelBean heroLevelBean = BeanFactory.getHeroLevelBean(heroId, level);
        if (heroLevelBean == null)
        {
            img_exp.fillAmount = 0f;
            return;
        }

        // Bar fill is 0.33 plus 0.67 times the exp progress: 50 of 100 exp gives 0.665, and zero
        // exp gives 0.33. A missing level row sets the fill to 0 instead.
        float curRate = (float)curExp / heroLevelBean.t_level_exp * 0.67f;

        if (img_exp != null)
        {
            img_exp.fillAmount = curRate + 0.33f;
        }
    }

    public void SetHeroSkill(int heroId)
    {
        t_heroBean heroBean = BeanFactory.getHeroBean(heroId);
        if (heroBean == null)
        {
            return;
        }
        // The skill ids are kept before the obj_skill check, so the skill buttons still open the
        // right explanations when that object is absent.
        skillOne = heroBean.t_skill1_ID;
        skillTwo = heroBean.t_skill2_ID;

        GameObject obj_skill = getGameobject("obj_skill");
        if (!obj_skill)
        {
            return;
        }
        obj_skill.SetActive(true);
        t_skillBean skillBeanOne = BeanFactory.getSkillBean(heroBean.t_skill1_ID);
        if (skillBeanOne != null)
        {
            setImage("img_skill1", skillBeanOne.t_icon);
        }
        t_skillBean skillBeanTwo = BeanFactory.getSkillBean(heroBean.t_skill2_ID);
        if (skillBeanTwo != null)
        {
            setImage("img_skill2", skillBeanTwo.t_icon);
        }
    }

    public void SetHeroDefHead(int heroId)
    {
        SetHeroHead(heroId);
    }

    public void SetHeroHead(int heroId)
    {
        t_heroBean heroBean = BeanFactory.getHeroBean(heroId);
        if (heroBean == null)
        {
            return;
        }
        SetPlayerHead(heroBean.t_avatar);
    }

    public void SetPlayerHead(string name)
    {
        setImage("img_head", name);
    }
    /// <summary>
    /// Hands the values to Res.setHead, in which headUrl comes before headType.
    /// </summary>
    public void SetPlayerHead(long roleId, int headId, int headType, string headUrl)
    {
        Image img_head = getComponent<Image>("img_head");
        SingletonTemplate<Res>.Singleton.setHead(img_head,roleId,headId,headUrl,headType);
        
    }
    /// <summary>
    /// Shows the name of the hero's normal skin through SetHeroName.
    /// </summary>
    public void SetHeroDefName(int heroId)
    {
        int skinId = HeroSkinTools.GetHeroNormalSkinId(heroId);
        SetHeroName(skinId);
    }

    public void SetHeroName(int skinId)
    {
        t_skinBean skinBean = BeanFactory.getSkinBean(skinId);
        if (skinBean == null)
        {
            return;
        }
        SetPlayerName(skinBean.t_name);
    }

    public void SetPlayerName(string playerName)
    {
        setText("txt_heroName", playerName);
    }

    public void SetPropsItem(int itemId)
    {
        // An item id of 0 hides the icon and keeps the previously stored itemID for the item
        // button.
        getGameobject("img_item").SetActive(itemId != 0);
        if (itemId == 0)
        {
            return;
        }

        itemID = itemId;
        Data.Beans.t_itemBean itemBean = BeanFactory.getItemBean(itemId);
        if (itemBean == null)
        {
            return;
        }
        setImage("img_item", itemBean.t_icon);
    }

    public void SetPopoModel(int popoId)
    {
        // An id of 0 is only logged; the lookup still runs, and the method returns if no row
        // exists.
        if (popoId == 0)
        {
            Debug.LogError("popoId==0");
        }
        t_bombBean t_bomb = BeanFactory.getBombBean(popoId);
        if (t_bomb == null)
        {
            return;
        }

        bool isImg = false;
        int resId = t_bomb.resId;
        // A non-zero previewResId replaces resId, and isImg tells PreviewManager to treat that
        // resource as an image.
        if (t_bomb.previewResId != 0)
        {
            resId = t_bomb.previewResId;
            isImg = true;
        }
        t_resourcesBean t_resources = BeanFactory.getResourcesBean(resId);
        if (t_resources == null)
        {
            return;
        }
        if (!raw_hero.gameObject.activeSelf)
        {
            raw_hero.gameObject.SetActive(true);
        }
        SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, t_resources.t_name, PreviewManager.Type.Popo, isImg);
    }

    public void SetDecorateModel(int decorateId)
    {
        // An id of 0, or an id with no row, removes the decoration layer and restores the default
        // background.
        if (decorateId == 0)
        {
            SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero, PreviewManager.Type.Decorate);
            SetDecorateBackground("zsk_bj01");
            return;
        }
        t_decorateBean t_decorate = BeanFactory.getDecorateBean(decorateId);
        if (t_decorate == null)
        {
            SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero, PreviewManager.Type.Decorate);
            SetDecorateBackground("zsk_bj01");
            return;
        }
        SetDecorateBackground(t_decorate.t_model_bg);
        SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, t_decorate.t_model, PreviewManager.Type.Decorate);
    }

    public void SetWingModel(int wingId)
    {
        if (wingId == 0)
        {
            SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero, PreviewManager.Type.Wing);
            return;
        }

        t_wingBean t_wing = BeanFactory.getWingBean(wingId);
        if (t_wing == null)
        {
            SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero, PreviewManager.Type.Wing);
            return;
        }
        SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, t_wing.t_model, PreviewManager.Type.Wing);
        t_skinBean skinBean = BeanFactory.getSkinBean(curSkinId);

        // The wait animation id is the skin's base animation id plus 62. It plays only when the
        // hero is on that base id or on 0, and is not already playing it.
        int waitAnimId = skinBean.t_animId + 62;
        if (heroAnim.currentAnimId == skinBean.t_animId || heroAnim.currentAnimId == 0)
        {
            if (heroAnim.currentAnimId != waitAnimId)
            {
                heroAnim.Play(waitAnimId);
            }
        }
    }

    /// <summary>
    /// Plays the same wait animation with no checks, so it needs a shown skin and heroAnim.
    /// </summary>
    public void playWingShowAnm()
    {
        t_skinBean skinBean = BeanFactory.getSkinBean(curSkinId);
        int waitAnimId = skinBean.t_animId + 62;
        heroAnim.Play(waitAnimId);
    }

    void SetDecorateBackground(string bgName)
    {
        SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, bgName, PreviewManager.Type.DecorateBg);
    }

    public void ShowHeroBaseInfo(int heroId)
    {
    }

    /// <summary>
    /// Clears both preview images and hides obj_show; raw_popo is released only here, not in
    /// OnDestroy.
    /// </summary>
    public void RemovePreview()
    {
        SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero);
        SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_popo);
        obj_show.SetActive(false);
    }

    void OnDestroy()
    {
        SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero);
    }

}
