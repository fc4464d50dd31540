/*
 * Shows a newly obtained hero, skin, wing or decoration on a UIModelPreview. onShow reads type, id
 * and time from a Hashtable parameter and closes at once for blocked cases. Otherwise it fills the
 * model, name, head and animation for that type, then sets the title sprite and the remaining-time
 * line.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WindowGetHeroSkinShow : BaseUIWindow {

    private Button mBtnClose;
    private UIModelPreview modelShow;
    GameObject objTime;
    Text txtDay;

    Image imgTitle;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        imgTitle = getComponent<Image>(0);
        objTime = getGameobject(1);
        txtDay = getComponent<Text>(2);
        UIInterface objInter = getComponent<UIInterface>(3);
        mBtnClose = getComponent<Button>(4);
        modelShow = new UIModelPreview(objInter);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        objTime = null;
        txtDay = null;
        mBtnClose = null;
        modelShow = null;
        imgTitle = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener(mBtnClose, onClose, true);
    }


    protected override void onShow()
    {
        base.onShow();

        Hashtable hashTable = null;
        if (mWinParam != null && mWinParam is Hashtable)
            hashTable = mWinParam as Hashtable;
        // All three values come from the same Hashtable; type is cast to HeroSkinShow, so that key
        // decides which branch initWin takes.
        HeroSkinShow type = (HeroSkinShow)hashTable.HashToInt("type");
        int id = hashTable.HashToInt("id");
        int time = hashTable.HashToInt("time");

        // The default hero, skin 100111 and type Def close the window at once without showing
        // anything.
        if (blockDefHero(type,id))
        {
            onClose();
            return;
        }
        initWin(type,id,time);

        playUIAudio(2008);
    }
    void initWin(HeroSkinShow type,int id,int time)
    {
        switch (type)
        {
            // For a hero id, the model, name and head use the hero defaults, and the animation
            // uses that hero's normal skin id from HeroSkinTools.
            case HeroSkinShow.Hero:
                modelShow.ShowHeroDefaultModel(id, false);
                modelShow.SetHeroDefName(id);
                modelShow.SetHeroDefHead(id);
                int skinId = HeroSkinTools.GetHeroNormalSkinId(id);
                modelShow.playHreoSkinAnimWin(skinId);
                break;

            // Here id is a skin id: the name comes from the skin, while the head uses the id of
            // the hero the skin belongs to.
            case HeroSkinShow.Skin:
                modelShow.ShowHeroModel(id, false);
                int heroId = HeroSkinTools.GetSkinHeroId(id);
                modelShow.SetHeroName(id);
                modelShow.SetHeroHead(heroId);
                modelShow.playHreoSkinAnimWin(id);
                break;

            // Wing and decoration both show the same fixed default hero model, take the name and
            // icon from the item's bean, and attach the item model to it.
            case HeroSkinShow.Wing:
                modelShow.ShowHeroDefaultModel(1001, false);
                var wing = BeanFactory.getWingBean(id);
                modelShow.SetPlayerName(wing.t_name);
                modelShow.SetPlayerHead(wing.t_icon);
                modelShow.SetWingModel(id);
                modelShow.playWingShowAnm();
                break;

            case HeroSkinShow.Decorate:
                modelShow.ShowHeroDefaultModel(1001, false);
                var decorate = BeanFactory.getDecorateBean(id);
                modelShow.SetPlayerName(decorate.t_name);
                modelShow.SetPlayerHead(decorate.t_icon);
                modelShow.SetDecorateModel(id);
                modelShow.playWingShowAnm();
                break;
        }

        // A time of -1 hides the time line and picks the other title sprite; any other value shows
        // it. Only positive values write text, so 0 shows the line without updating txtDay.
        bool isActive = time != -1;
        objTime.SetActive(isActive);
        string imgName = isActive ? "atlas_getshow;gxhd_zi02" : "atlas_getshow;gxhd_zi01";
        Res.Singleton.SetImageSprite(imgTitle, imgName);
        if (time > 0)
            setText(txtDay, TimeUtils.SecondsToDayString_Tow(time));
    }

    bool blockDefHero(HeroSkinShow type,int id)
    {
        int defId = BeanFactory.getGlobalBean(1004).t_int_param;
        if (type == HeroSkinShow.Hero && defId == id)
            return true;
        if (type == HeroSkinShow.Skin && id == 100111)
            return true;
        if(type == HeroSkinShow.Def)
            return true;
        return false;
    }
}
