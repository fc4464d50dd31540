/*
 * Skin version of the selectable list cell. onShow reads the skin data and the selection property,
 * and SetInfo draws the avatar, background and probation badge. A click pushes the cell into the
 * shared property, and the owner toggles the highlight through Selected and CancelSelect.
 * onDestroy resets the highlight before the base teardown.
 */
using Data;
using Data.Beans;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CellSkinListItem : SampleUICell
{
    XProperty<CellSkinListItem> selectCallback;

    GameObject obj_select;
    bool isSelect = false;
    public ReadyCellSkinData readyCellSkinData { get; private set; }

    protected override void onShow()
    {
        base.onShow();
        readyCellSkinData = mDatas[0] as ReadyCellSkinData;
        selectCallback = mDatas[1] as XProperty<CellSkinListItem>;

        SetInfo();

    }

    public void SetInfo()
    {
        Image img = getComponent<Image>("btn_skin");
        SingletonTemplate<Res>.Singleton.SetImageSprite(img, readyCellSkinData.bean.t_avatar);

        obj_select = getGameobject("obj_select");

        // There is a single badge, shown exactly when the skin is on probation, so there is no
        // free-badge branch as in the hero cell.
        setGameobjectActive("obj_probation", readyCellSkinData.isProbation);
        // The background sprite comes from the skin row's t_bg_icon.
        setImage("img_bg",readyCellSkinData.bean.t_bg_icon);

        obj_select.SetActive(isSelect);
    }

    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener("btn_skin", OnSelectSkin, true);
    }

    void OnSelectSkin()
    {
        selectCallback.setProperty(this);
    }


    public void CancelSelect()
    {
        isSelect = false;

        if (obj_select)
            obj_select.SetActive(isSelect);
    }

    public void Selected()
    {
        isSelect = true;

        if (obj_select)
            obj_select.SetActive(isSelect);
    }

    /// <summary>
    /// Clearing the flag and hiding the marker means a later SetInfo call on this instance draws it
    /// unselected.
    /// </summary>
    public override void onDestroy()
    {
        isSelect =false;
        if (obj_select)
            obj_select.SetActive(false);
        
        base.onDestroy();
    }
}
