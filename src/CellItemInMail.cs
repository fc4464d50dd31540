/*
 * Fills one attachment slot in a mail view. On show it reads a MailItem from the cell's first data
 * entry, uses the item's type code to pick an icon sprite (and a background sprite for some
 * types), then writes the count. Components are looked up by index in addListeners, so onShow
 * depends on addListeners having run first. onDestroy drops the references.
 */
using UnityEngine;
using UnityEngine.UI;

using Message;

public class CellItemInMail : SampleUICell
{
    /// <summary>
    /// Background image. Only type codes 0 and 8 set it, so other types leave whatever sprite it
    /// already had.
    /// </summary>
    Image mImgItemBg;
    Image mImgItemIcon;
    Text mTxtNum;



    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
    }

    void initComponents()
    {
        // Indices 0 to 2 must match the order in which these components are registered on the cell
        // prefab.
        mImgItemBg = getComponent<Image>(0);
        mImgItemIcon = getComponent<Image>(1);
        mTxtNum = getComponent<Text>(2);
    }

    protected override void onShow()
    {
        base.onShow();
        // Any data other than a MailItem at index 0 leaves the cell unchanged.
        if (mDatas != null && mDatas[0] is MailItem)
        {
            initCell(mDatas[0] as MailItem);
        }
    }

    void initCell(MailItem info)
    {
        // type chooses the bean table that modelId is looked up in. For type 2, modelId is cast to
        // MoneyType. For type 1 the icon is fixed and modelId is not read. An unlisted type sets
        // no sprite but still shows the count.
        switch (info.type)
        {
            case 0:
                Data.Beans.t_itemBean itemBean = BeanFactory.getItemBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemBg, itemBean.t_bg_icon);
                Res.Singleton.SetImageSprite(mImgItemIcon, itemBean.t_icon);
                break;
            case 1:
                Res.Singleton.SetImageSprite(mImgItemIcon, "atlas_public;exp");
                break;
            case 2:
                Res.Singleton.SetImageSprite(mImgItemIcon, PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType)info.modelId));
                break;
            case 3:
                Data.Beans.t_heroBean heroBean = BeanFactory.getHeroBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, heroBean.t_avatar);
                break;
            case 4:
                Data.Beans.t_skinBean skinBean = BeanFactory.getSkinBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, skinBean.t_avatar);
                break;
            case 5:
                Data.Beans.t_decorateBean decorateBean = BeanFactory.getDecorateBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, decorateBean.t_icon);
                break;
            case 6:
                Data.Beans.t_bombBean bombBean = BeanFactory.getBombBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, bombBean.t_icon);
                break;
            case 7:
                Data.Beans.t_wingBean wingBean = BeanFactory.getWingBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, wingBean.t_icon);
                break;
            case 8:
                Data.Beans.t_runeBean runeBean = BeanFactory.getRuneBean(info.modelId);
                // Rune entries carry two icons: t_icon1 goes to the icon image and t_icon2 to the
                // background.
                Res.Singleton.SetImageSprite(mImgItemIcon, runeBean.t_icon1);
                Res.Singleton.SetImageSprite(mImgItemBg, runeBean.t_icon2);
                break;
        }
        // The count is written for every type, so a count of 5 shows "5".
        setText(mTxtNum, info.count.ToString());
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgItemBg = null;
        mImgItemIcon = null;
        mTxtNum = null;
    }
}
