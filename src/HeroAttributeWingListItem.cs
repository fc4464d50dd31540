/*
 * One wing cell: it masks wings that are neither owned nor on trial, shows fixed fallback art for
 * the no-wing entry, and updates its data when the player gains the wing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 翅膀解锁界面 单个翅膀信息
/// </summary>
public class HeroAttributeWingListItem : HeroAttributeItemBase
{
    private HeroAttributeWingData wingData;

    public HeroAttributeWingData WingData { get { if (wingData == null) { wingData = this.data as HeroAttributeWingData; } return wingData; } }

    protected override void onShow()
    {
        base.onShow();
        obj_mask.SetActive(!this.WingData.isHave && !this.WingData.isProbations);
    }

    /// <summary>
    /// Besides setting the flags, it stores the player's wing data in heroDataBase, which the
    /// window reads for the remaining-time display; nothing changes while the wing isn't owned.
    /// </summary>
    public override void UpdateItem()
    {
        HeroDataBase isHaveWing = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<WingData>(this.WingData.bean.t_id);
        if (isHaveWing == null)
        {
            return;
        }
        this.WingData.heroDataBase = isHaveWing;
        this.WingData.isHave = true;
        this.WingData.isProbations = false;
        if (getDisplayState())
        {
            onShow();
        }
    }

    protected override string GetIconName()
    {
        if (this.WingData.bean != null)
        {
            return this.WingData.bean.t_icon;
        }
        return "atlas_public;zb-tbk02";
    }

    protected override string GetItemBg()
    {
        if (this.WingData.bean == null)
        {
            return "atlas_public;tb-bj01";
        }
        return this.WingData.bean.t_bg_icon;
    }

}
