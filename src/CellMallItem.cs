/*
 * Builds one shop list cell from a MallItemInfo plus a buy-or-send mode, then routes its buy
 * button to one of two purchase windows. When shown, the cell looks up the mall bean by item id
 * and fills in the name, icon, title badge, purchase limit, up to two price slots and the button
 * sprite, in that order. The two price slots are rebuilt on every show and then drawn. Items whose
 * main type is 4 go to the quantity purchase window. Every other item goes to the per-currency
 * window, which receives the id and mode in a Hashtable.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;
using Data.Beans;

public class CellMallItem : SampleUICell
{
    /// <summary>
    /// One price slot, pairing a normal-price widget with a widget for the struck-out original
    /// price. A price of zero means the slot is empty.
    /// </summary>
    private class PriceData
    {
        public string icon;
        public int p;
        public int dp;
        /// <summary>
        /// Fixed at construction. It is true when the item has a running discount, and it decides
        /// which price each widget shows.
        /// </summary>
        public bool isDis;
        UIInterface ins_p;
        UIInterface ins_d;

        public PriceData(UIInterface ins_p,UIInterface ins_d,bool dis)
        {
            this.ins_p = ins_p;
            this.ins_d = ins_d;
            isDis = dis;
        }
        public void Set(int p,int dp,string icon)
        {
            this.icon = icon;
            this.dp = dp;
            this.p = p;
        }
        public void Show()
        {
            // An empty slot hides both widgets, so a cell with one currency shows only the first
            // slot.
            if(p==0)
            {
                ins_p.gameObject.SetActive(false);
                ins_d.gameObject.SetActive(false);
                return;
            }
            ins_d.gameObject.SetActive(isDis);
            ins_p.gameObject.SetActive(true);
            ins_p.setImage("img_icon", icon);
            // When discounted, the main widget shows the discounted price dp and the second widget
            // shows the original p. For example, p=100 and dp=80 gives 80 on the main widget and
            // 100 on the second one.
            if (isDis)
            {
                ins_p.setText("txtPrice", dp.ToString());
                ins_d.setText("txtPrice", p.ToString());
            }
            else
            {
                ins_p.setText("txtPrice", p.ToString());
            }
        }
        public bool isHas()
        {
            return p != 0;
        }
    }

    Text mTxtName;
    Image mImgItemIcon;
    UIInterface mObjDefPrice;
    UIInterface mObjDisfPrice;
    UIInterface mImgTip;
    Button mBtnCell;
    Button mBtnBuy;
    Image btnImg;
    Text txtLimitPrice;
    GameObject objLimit;

    Text txtDefGold;
    Text txtDefRmb;
    Text txtDefJew;
    Text txtDefRune;

    Text txtDisGold;
    Text txtDisRmb;
    Text txtDisJew;
    Text txtDisRune;
    MallItemInfo info;
    int type;
    t_mallBean mallBean;

    /// <summary>
    /// Created by SetPrice, so they are null until the first show.
    /// </summary>
    PriceData pData1;
    PriceData pData2;
    MallCellIsBuyOrSend cellType;

    void initComponents()
    {
        mTxtName = getComponent<Text>("txtName");
        mBtnCell = getComponent<Button>("btnCell");
        mBtnBuy = getComponent<Button>("btnBuy");
        btnImg = mBtnBuy.GetComponent<Image>();
        mImgItemIcon = getComponent<Image>("imgItemIcon");
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Components are looked up here, so the buttons exist before listeners are attached.
        initComponents();
        addButtonListener(mBtnBuy, onBtnBuyClick);
        addButtonListener(mBtnCell, onBtnCellClick);
    }

    /// <summary>
    /// The mode and the item's main type decide whether the click is refused with a tip, opens the
    /// quantity window, or opens the per-currency window.
    /// </summary>
    void onBtnBuyClick()
    {


        TalkingDataMrg.Singleton.codingMallItemClickToTD(mallBean.t_name);
        if (cellType == MallCellIsBuyOrSend.Buy)
        {

            // Main type 4 skips the ownership check and opens the quantity window, passing only
            // the item id as an int. A surplus of 0 stops the purchase with a sold-out tip.
            if (mallBean.t_main_type == 4)
            {
                if (info.surplus == 0)
                {
                    PublicWindowManager.Singleton.openTipWindow("此商品售罄", 2f);
                    return;
                }

                // The open check keeps a second click from opening a duplicate window.
                if (!WindowManager.Singleton.isWindowOpen("WindowBuyItemOnMall"))
                {
                    WindowManager.Singleton.open("WindowBuyItemOnMall", info.itemId, UILayout.Center, UILayer.Popup);
                }

                return;
            }
            else
            {
                // For other item types, an item the player already owns cannot be bought again.
                // The tip points to gifting instead.
                if (PlayerInfo.Singleton.getPlayerIsHaveMallStoreItem(info.itemId))
                {
                    PublicWindowManager.Singleton.openTipWindow("您已经拥有该商品了,可以在好友列表中赠送给好友哦", 2f);
                    return;
                }
            }
        }
        else
        {
            // In send mode, type 4 items cannot be gifted. Every other type falls through to the
            // per-currency window.
            if (mallBean.t_main_type == 4)
            {
                PublicWindowManager.Singleton.openTipWindow("道具不能赠送给好友哦", 2f);
                return;
            }
        }

        // The keys "id" and "type" are the ones WindowBuyHeroOnMall.onShow reads back. The mode is
        // passed as its int value.
        Hashtable param = new Hashtable();
        param.Add("id", info.itemId);
        param.Add("type",(int)cellType);
        if (!WindowManager.Singleton.isWindowOpen("WindowBuyHeroOnMall"))
        {
            WindowManager.Singleton.open("WindowBuyHeroOnMall", param, UILayout.Center, UILayer.Popup);
        }
    }

    void onBtnCellClick()
    {
        // Sends the clicked mall bean out as event 101048 before playing the selection sound.
        GED.Singleton.ED.dispatchEvent(101048, mallBean);
        playChooseVoice();
    }




    protected override void onShow()
    {
        base.onShow();
        // Slot 0 must hold the MallItemInfo and slot 1 the mode. If that does not hold, the
        // previous info and mode stay in use.
        if (mDatas != null && mDatas[0] is MallItemInfo)
        {
            info = mDatas[0] as MallItemInfo;
            cellType = (MallCellIsBuyOrSend)mDatas[1];
        }
        initCell();
    }

    /// <summary>
    /// SetPrice must run before the two Show calls, because it is what creates pData1 and pData2.
    /// </summary>
    void initCell()
    {
        mallBean = BeanFactory.getMallBean(info.itemId);
        type = mallBean.t_item_type;
        setText(mTxtName, mallBean.t_name);
        Res.Singleton.SetImageSprite(mImgItemIcon, mallBean.t_item_icon);
        SetTitle();
        SetLimit();
        SetPrice();
        
        pData1.Show();
        pData2.Show();

        // The separator between the two slots appears only when both slots hold a price.
        getGameobject("obj_or").SetActive(pData1.isHas() && pData2.isHas());

        setBtnText();

        setImage("img_itembox", mallBean.t_bg_icon);
    }

    /// <summary>
    /// Send mode gets its own sprite. Buy mode and any other value share the buy sprite.
    /// </summary>
    string returnBtnImgName(MallCellIsBuyOrSend type)
    {
        switch (type)
        {

            case MallCellIsBuyOrSend.Buy:
                return "sc-an03";
            case MallCellIsBuyOrSend.Send:
                return "sc-an04";
            default:
                return "sc-an03";
        }
    }

    /// <summary>
    /// In buy mode, an owned item gets a different sprite from an unowned one. Send mode always
    /// uses the send sprite.
    /// </summary>
    void setBtnText()
    {

        

        if (cellType == MallCellIsBuyOrSend.Buy)
        {
            if (PlayerInfo.Singleton.getPlayerIsHaveMallStoreItem(info.itemId))
            {
                Res.Singleton.SetImageSprite(btnImg, "sc-an05");
            }
            else
            {
                Res.Singleton.SetImageSprite(btnImg, "sc-an03");
            }
        }
        else
        {
            Res.Singleton.SetImageSprite(btnImg, "sc-an04");
        }

            

    }


    void SetTitle()
    {
        string str = mallBean.t_icon_title;
        // The badge is hidden only when there is no title text and no discount. A discount with an
        // empty title still shows the badge, with empty text.
        if (string.IsNullOrEmpty(str) && info.discountTime == 0)
        {
            getGameobject("imgTip").SetActive(false);
            return;
        }
        getGameobject("imgTip").SetActive(true);
        setText("txt_Tip", str);
        // The badge sprite is chosen from the title text through getTipImgName.
        setImage("imgTip", getTipImgName(mallBean.t_icon_title));
    }

    void SetLimit()
    {
        // Greyed out and not clickable when sold out; unlimited (-1) is enabled, with the limit
        // label hidden.
        Tools.ImageGreyToggle(btnImg, info.surplus == 0);
        mBtnBuy.enabled = (info.surplus == 0) ?false:true;
        // A surplus of -1 hides the limit label entirely.
        if (info.surplus == -1)
        {
            getGameobject("objLimit").SetActive(false);
            return;
        }
        getGameobject("objLimit").SetActive(true);
        // Zero shows the sold-out text. Any other count is formatted into the remaining-purchases
        // text, for example 3 gives the limit text with 3.
        string str = info.surplus == 0 ? "已售罄" : string.Format("限购{0}次", info.surplus);
        setText("txtLimit", str);
    }

    /// <summary>
    /// Fills at most two slots from the nonzero prices, taken in the order gold, rmb, jewel, rune.
    /// The cursor p starts on pData1 and moves to pData2 after each fill. Once pData2 has been
    /// filled, the method returns. For example, gold=100, rmb=0, jew=50 and rune=20 puts gold in
    /// slot 1 and jewel in slot 2, and rune is never read.
    /// </summary>
    void SetPrice()
    {
        bool isD = info.discountTime!=0?true:false;
        UIInterface ins_p = getComponent<UIInterface>("objGoldGroup");
        UIInterface ins_p1 = getComponent<UIInterface>("objGoldGroup1");
        UIInterface ins_d = getComponent<UIInterface>("objDisGoldGroup");
        UIInterface ins_d1 = getComponent<UIInterface>("objDisGoldGroup1");
        pData1 = new PriceData(ins_p,ins_d,isD);
        pData2 = new PriceData(ins_p1, ins_d1, isD);
        PriceData p = pData1;
        int defGold = mallBean.t_price_gold;
        int disGold = mallBean.t_price_discount_gold;
        // The gold branch is first, so it can only fill pData1 and needs no early return.
        if (defGold != 0)
        {
            p.Set(defGold, disGold, PlayerInfo.Singleton.getMoneyImgNameByType(MoneyType.gold));
            p = pData2;
        }

        int defRmb = mallBean.t_price_rmb;
        int disRmb = mallBean.t_price_discount_rmb;
        if (defRmb != 0)
        {
            p.Set(defRmb, disRmb, PlayerInfo.Singleton.getMoneyImgNameByType(MoneyType.rmb));
            // Equals is not overridden in PriceData, so this is a reference check that asks
            // whether the second slot was just filled.
            if (p.Equals(pData2))
            {
                return;
            }
            p = pData2;
            
        }

        int defJew = mallBean.t_price_jew;
        int disJew = mallBean.t_price_discount_jew;
        if (defJew != 0)
        {
            p.Set(defJew, disJew, PlayerInfo.Singleton.getMoneyImgNameByType(MoneyType.diamond));
            if (p.Equals(pData2))
            {
                return;
            }
            p = pData2;
        }

        int defRune = mallBean.t_price_rune;
        int disRune = mallBean.t_price_discount_rune;
        // This is the last currency, so reaching it with either slot free needs no further check.
        if (defRune != 0)
        {
            p.Set(defRune, disRune, PlayerInfo.Singleton.getMoneyImgNameByType(MoneyType.rune));

        }

    }

    /// <summary>
    /// Returns a full "atlas;sprite" key. Only one specific title text gets its own sprite, and
    /// every other title, including the discount one, shares the default.
    /// </summary>
    string getTipImgName(string tip)
    {
        if (tip == "首冲")
        {
            return "atlas_store;zssc-zkd02";
        }
        if (tip == "折")
        {
            return "atlas_store;sc-zkd01";
        }
        return "atlas_store;sc-zkd01";
    }

    /// <summary>
    /// Drops the cached references after the base teardown.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();
        mTxtName = null;
        mImgItemIcon = null;
        mObjDefPrice = null;
        mObjDisfPrice = null;
        mImgTip = null;
        mBtnCell = null;
        mBtnBuy = null;
        txtLimitPrice = null;
        objLimit = null;
        txtDefGold = null;
        txtDefRmb = null;
        txtDefJew = null;
        txtDisGold = null;
        txtDisRmb = null;
        txtDisJew = null;

        txtDefRune = null;
        txtDisRune = null;
    }


}
