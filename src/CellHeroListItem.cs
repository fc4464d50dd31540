/*
 * Draws one hero cell in a selectable list. onShow takes the hero data and a selection property
 * from mDatas, and SetInfo draws the avatar and the badges. A click hands the cell to that
 * property so its owner can call Selected or CancelSelect. The isSelect flag survives redraws,
 * because SetInfo applies it on every call.
 */
using Data;
using Data.Beans;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CellHeroListItem : SampleUICell
{
    XProperty<CellHeroListItem> selectCallback;

    GameObject obj_select;
    bool isSelect = false;
    public ReadyCellHeroData readyCellHeroData { get; private set; }

    protected override void onShow()
    {
        base.onShow();
        // mDatas must hold the hero data in slot 0 and the shared selection property in slot 1.
        // The as casts yield null if the types differ.
        readyCellHeroData = mDatas[0] as ReadyCellHeroData;
        selectCallback = mDatas[1] as XProperty<CellHeroListItem>;

        SetInfo();

    }

    public void SetInfo()
    {
        Image img = getComponent<Image>("btn_hero");
        SingletonTemplate<Res>.Singleton.SetImageSprite(img, readyCellHeroData.bean.t_avatar);

        obj_select = getGameobject("obj_select");

        // A probation hero shows only the probation badge. Otherwise the free badge follows
        // heroData.experiment.
        if (!readyCellHeroData.isProbation)
        {
            setGameobjectActive("obj_probation", false);
            setGameobjectActive("obj_free", readyCellHeroData.heroData.experiment);
        }
        else
        {
            setGameobjectActive("obj_free", false);
            setGameobjectActive("obj_probation", true);
        }
        obj_select.SetActive(isSelect);
    }

    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener("btn_hero", OnSelectHero, true);
    }

    void OnSelectHero()
    {
        selectCallback.setProperty(this);
    }


    public void CancelSelect()
    {
        isSelect = false;

        // obj_select is first looked up in SetInfo. Before that it is null, so only the flag is
        // stored here, and SetInfo applies it later.
        if (obj_select)
            obj_select.SetActive(isSelect);
    }

    public void Selected()
    {
        isSelect = true;

        if (obj_select)
            obj_select.SetActive(isSelect);
    }
}
