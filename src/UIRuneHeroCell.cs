/*
 * A scroll-list cell showing one hero's avatar with a selection highlight. onShow reads the hero
 * and a shared XProperty from mDatas, in that order. A click publishes this cell through that
 * property, so the owning list can move the highlight with OnSelect and CancelSelect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIRuneHeroCell : SampleUICell
{
    public PlayerHeroData heroData;

    protected XProperty<UIRuneHeroCell> onSelectItem;
    /// <summary>
    /// Kept across re-shows, so onShow restores the highlight state from it.
    /// </summary>
    bool isSelect = false;

    GameObject obj_select;
    Image img_icon;


    protected override void addListeners()
    {
        base.addListeners();
    }
    protected override void onShow()
    {
        base.onShow();
        heroData = mDatas[0] as PlayerHeroData;
        onSelectItem = mDatas[1] as XProperty<UIRuneHeroCell>;

        obj_select = getGameobject("obj_select");
        img_icon = getComponent<Image>("img_head");

        obj_select.SetActive(isSelect);
        Res.Singleton.SetImageSprite(img_icon, GetIconName());
        addButtonListener("btn_hero", OnClickItem, true);
    }

    void OnClickItem()
    {
        onSelectItem.setProperty(this);
        playChooseVoice();
    }

    string GetIconName()
    {
        return heroData.heroBean.t_avatar;
    }

    public void OnSelect()
    {
        isSelect = true;
        obj_select.SetActive(isSelect);
    }

    public void CancelSelect()
    {
        isSelect = false;
        obj_select.SetActive(isSelect);
    }
}
