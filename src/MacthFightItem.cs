/*
 * Cell for one fight-item slot, which may be the empty slot when the bag item is null. It shows
 * the icon and count, and on click it raises the shared onSelect property unless it is already
 * selected. The owning list then calls Select and UnSelect to move the highlight.
 */
using Data;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MacthFightItem : SampleUICell
{
    XProperty<MacthFightItem> onSelect;

    public BagItem item;

    bool isSelect = false;

    GameObject obj_select;

    Image itemIcon;

    Text txt_count;

    public t_itemBean itemBean;

    protected override void onShow()
    {
        base.onShow();

        // mDatas holds the BagItem, which may be null, in slot 0 and the shared selection property
        // in slot 1.
        item = mDatas[0] as BagItem;
        onSelect = mDatas[1] as XProperty<MacthFightItem>;

        obj_select = getGameobject("obj_select");
        itemIcon = getComponent<Image>("btn_item");

        txt_count = getComponent<Text>("txt_count");
        // A null item is the "none" slot: the count text is blank, a fixed placeholder sprite is
        // used, and itemBean is left unset.
        if (item == null)
        {
            txt_count.text = string.Empty;
            SingletonTemplate<Res>.Singleton.SetImageSprite(itemIcon, "atlas_public;zb-tbk02");
        }
        else
        {
            itemBean = BeanFactory.getItemBean(item.modelId);
            SingletonTemplate<Res>.Singleton.SetImageSprite(itemIcon, itemBean.t_icon);

            txt_count.text = item.count.ToString();
        }

        obj_select.SetActive(isSelect);
    }

    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener("btn_item", OnClick, true);
    }

    void OnClick()
    {
        // A click on the cell that is already selected is ignored, so the listener does not fire
        // again for it.
        if (isSelect) return;
        onSelect.setProperty(this);
    }

    public void Select()
    {
        isSelect = true;
        // Unlike the hero and skin cells, there is no null check here, so Select and UnSelect rely
        // on onShow having run.
        obj_select.SetActive(isSelect);
    }

    public void UnSelect()
    {
        isSelect = false;
        obj_select.SetActive(isSelect);
    }
}
