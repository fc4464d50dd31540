/*
 * One skin cell: it masks skins that are neither owned nor on trial, and after an ownership change
 * refreshes its flags from the player's decorate data.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 画面解锁界面 单个画面信息
/// </summary>
public class HeroAttributeSkinListItem : HeroAttributeItemBase
{
    private HeroAttributeSkinData skinData;

    /// <summary>
    /// Casts the cell's data on first access and caches it.
    /// </summary>
    public HeroAttributeSkinData SkinData { get { if (skinData == null) { skinData = this.data as HeroAttributeSkinData; }return skinData; } }
    
    protected override void onShow()
    {
        base.onShow();
        obj_mask.SetActive(!SkinData.isHave && !SkinData.isProbations);
    }

    /// <summary>
    /// Only acts once the player owns the skin; it then clears the trial flag and redraws only if
    /// the cell is currently displayed.
    /// </summary>
    public override void UpdateItem()
    {
        HeroDataBase isHaveSkin = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<HeroSkinInfo>(SkinData.skinBean.t_id);
        if (isHaveSkin == null)
        {
            return;
        }
        SkinData.isHave = true;
        SkinData.isProbations = false;
        if (getDisplayState())
        {
            onShow();
        }
    }

    protected override string GetIconName()
    {
        return SkinData.skinBean.t_avatar;
    }

    protected override string GetItemBg()
    {
        if (SkinData.skinBean == null)
        {
            return "atlas_public;tb-bj01";
        }
        return SkinData.skinBean.t_bg_icon;
    }
}
