/*
 * A MonoBehaviour for one rune-slot button. SetInfo picks box and icon sprites from the inspector
 * arrays by slot state: index 0 for locked, 1 for a level or gold requirement, 2 for unlocked and
 * empty, and 3 for holding a rune (sp_box only). Clicks go to the first callback from AddEvent,
 * and a level-limited slot reports itself through the second callback.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class UIRuneUnitItem : MonoBehaviour
{
    public int runeType;
    public int runeUnitId;

    //UI
    public Image img_box;
    public Image img_icon;

    /// <summary>
    /// sp_box needs at least four entries and sp_opt at least three; sp_opt names get the atlas
    /// prefix, while a held rune's icon comes from its bean unchanged.
    /// </summary>
    public string[] sp_box;
    public string[] sp_opt;

    Action<UIRuneUnitItem> onClick;
    Action<UIRuneUnitItem> onLevelLimit;
 
    public RuneUnit unit;

    RectTransform optRect;
    /// <summary>
    /// Captured on the first SetInfo, before any enlargement, so each call restores it and the +30
    /// never accumulates.
    /// </summary>
    Vector2 optSize = Vector2.zero;

    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        if (onClick!= null)
        {
            onClick(this);
        }
    }

    public void AddEvent(Action<UIRuneUnitItem> callback, Action<UIRuneUnitItem> onLevelLimit)
    {
        onClick = callback;
        this.onLevelLimit = onLevelLimit;
    }

    public void SetInfo(RuneUnit unit)
    {
        if (optRect == null)
        {
            optRect = img_icon.GetComponent<RectTransform>();
            optSize = optRect.sizeDelta;
        }
        this.unit = unit;
        // Re-enabled on every call because the level-limit branch hides it.
        img_icon.gameObject.SetActive(true);
        optRect.sizeDelta = optSize;

        if (unit.isUnlock)
        {
            if (unit.runeBean == null)
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(img_box, sp_box[2]);
                SingletonTemplate<Res>.Singleton.SetImageSprite(img_icon, "atlas_runSys;" + sp_opt[2]);
            }
            else
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(img_box, sp_box[3]);
                SingletonTemplate<Res>.Singleton.SetImageSprite(img_icon, unit.runeBean.t_icon1);

                //自己的符文UI多一点空间
                optRect.sizeDelta = (optSize + new Vector2(30, 30));

            }
            
        }
        else if(unit.showLevelUnlock)
        {
            //隐藏锁图标
            img_icon.gameObject.SetActive(false);
            //等级不足
            SingletonTemplate<Res>.Singleton.SetImageSprite(img_box, sp_box[1]);
            // Called without a null check, so AddEvent must have supplied a callback before a
            // level-limited slot is shown.
            onLevelLimit(this);
        }
        else if (unit.showGoldUnlock)
        {
            //金币不足
            SingletonTemplate<Res>.Singleton.SetImageSprite(img_box, sp_box[1]);
            SingletonTemplate<Res>.Singleton.SetImageSprite(img_icon, "atlas_runSys;" + sp_opt[1]);
        }
        else
        {
            //未解锁
            SingletonTemplate<Res>.Singleton.SetImageSprite(img_box, sp_box[0]);
            SingletonTemplate<Res>.Singleton.SetImageSprite(img_icon, "atlas_runSys;" + sp_opt[0]);
        }
    }

    /// <summary>
    /// Returns the filled-slot box sprite whatever the slot's current state.
    /// </summary>
    public string GetUnitActiveBg()
    {
        return sp_box[3];
    }
}
