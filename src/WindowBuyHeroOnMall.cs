/*
 * Popup that buys or gifts one mall item through a choice of currency buttons. It reads the mall
 * id and a buy-or-send mode from a Hashtable and shows a price and a button only for each currency
 * with a nonzero base price. It stores each effective price, which is the discount when one is
 * set. Each currency button checks the player's balance, then either sends a buy request for
 * quantity 1 or gifts to the friend id held by the mall service, and then closes the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Data.Beans;

public class WindowBuyHeroOnMall : BaseUIWindow
{
    Button mBtnClose;
    UIInterface mComPriceShow;
    Image mImgItemIcon;
    Image imgItemBg;
    Button mBtnGoldBuy;
    Button mBtnRmbBuy;
    Button mBtnJewBuy;
    Button btnRuneBuy;

    Text txtGoldPrice;
    Text txtRmbPrice;
    Text txtJewPrice;
    Text txtRunePrice;

    int mallItemId;


    /// <summary>
    /// Effective prices computed by initData. Each one is the discounted value when nonzero and the
    /// base price otherwise.
    /// </summary>
    int gold;
    int rmb;
    int jew;
    int rune;
    /// <summary>
    /// Components are fetched by position in the window's component list, so the indices must match
    /// the prefab.
    /// </summary>
    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mComPriceShow = getComponent<UIInterface>(1);
        mImgItemIcon = getComponent<Image>(2);
        mBtnGoldBuy = getComponent<Button>(3);
        mBtnRmbBuy = getComponent<Button>(4);
        mBtnJewBuy = getComponent<Button>(5);
        btnRuneBuy = getComponent<Button>(6);

        imgItemBg = getComponent<Image>(7);


        // The price panel holds four child groups in the order gold, rmb, jewel, rune, and each
        // group's first Text is its price.
        txtGoldPrice = mComPriceShow.getComponent<UIInterface>(0).getComponent<Text>(0);
        txtRmbPrice = mComPriceShow.getComponent<UIInterface>(1).getComponent<Text>(0);
        txtJewPrice = mComPriceShow.getComponent<UIInterface>(2).getComponent<Text>(0);
        txtRunePrice = mComPriceShow.getComponent<UIInterface>(3).getComponent<Text>(0);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mComPriceShow = null;
        mBtnGoldBuy = null;
        mBtnRmbBuy = null;
        mImgItemIcon = null;
        txtGoldPrice = null;
        txtRmbPrice = null;
        txtJewPrice = null;

        btnRuneBuy = null;
        txtRunePrice = null;
        imgItemBg = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose,onClose);
        addButtonListener(mBtnGoldBuy, onBtnGoldBuyClick);
        addButtonListener(mBtnRmbBuy, onBtnRmbBuyClick);
        addButtonListener(mBtnJewBuy, onBtnJewBuyClick);
        addButtonListener(btnRuneBuy, onBtnRuneBuyClick);
    }

    /// <summary>
    /// Every currency handler follows the same path: a balance check, a tip and a close on
    /// shortfall, then a buy or a gift, then a close. Only the balance field, the currency code and
    /// the MoneyType differ.
    /// </summary>
    void onBtnRuneBuyClick()
    {
        if (PlayerInfo.Singleton.rune < rune)
        {
            PublicWindowManager.Singleton.openTipWindow("您铭文碎片不足", 2f);
            onClose();
            return;
        }

        if (type == MallCellIsBuyOrSend.Buy)
        {
            // The third argument is a currency code, and the handlers use 0 for gold, 1 for
            // diamond, 2 for rmb and 3 for rune. The last argument is a quantity of 1.
            MallStoreService.Singleton.reqBuyMallItem(0, mallItemId, 3, 1);
        }
        else
        {
            // Gifting needs a target role id already stored on the mall service. A zero id shows a
            // failure tip instead of sending a request.
            if (MallStoreService.Singleton.toRoleId != 0)
            {
                FriendService.Singleton.reqSendGift(MallStoreService.Singleton.toRoleId, mallItemId, MoneyType.rune);
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow("赠送失败~", 2f);
            }
        }
        // The window closes whether the request was sent or the gift failed.
        onClose();
    }

    void onBtnGoldBuyClick()
    {
        if (PlayerInfo.Singleton.gold < gold)
        {
            PublicWindowManager.Singleton.openTipWindow("您金币不足", 2f);
            onClose();
            return;
        }

        if (type == MallCellIsBuyOrSend.Buy)
        {
            MallStoreService.Singleton.reqBuyMallItem(0, mallItemId, 0, 1);
        }
        else
        {
            if (MallStoreService.Singleton.toRoleId != 0)
            {
                FriendService.Singleton.reqSendGift(MallStoreService.Singleton.toRoleId, mallItemId, MoneyType.gold);
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow("赠送失败~", 2f);
            }
        }


        onClose();
    }

    void onBtnRmbBuyClick()
    {
        if (PlayerInfo.Singleton.rmb < rmb)
        {
            PublicWindowManager.Singleton.openTipWindow("您点卷不足", 2f);
            onClose();
            return;
        }

        if (type == MallCellIsBuyOrSend.Buy)
        {
            MallStoreService.Singleton.reqBuyMallItem(0, mallItemId, 2, 1);
        }
        else
        {
            if (MallStoreService.Singleton.toRoleId != 0)
            {
                FriendService.Singleton.reqSendGift(MallStoreService.Singleton.toRoleId, mallItemId, MoneyType.rmb);
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow("赠送失败~", 2f);
            }
        }


        onClose();
    }
    void onBtnJewBuyClick()
    {
        // The jewel price is checked against the player's diamond balance.
        if (PlayerInfo.Singleton.diamond < jew)
        {
            PublicWindowManager.Singleton.openTipWindow("您钻石不足", 2f);
            onClose();
            return;
        }
        if (type == MallCellIsBuyOrSend.Buy)
        {
            MallStoreService.Singleton.reqBuyMallItem(0, mallItemId, 1, 1);
        }
        else
        {
            if (MallStoreService.Singleton.toRoleId != 0)
            {
                FriendService.Singleton.reqSendGift(MallStoreService.Singleton.toRoleId, mallItemId, MoneyType.diamond);
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow("赠送失败~", 2f);
            }
        }
        onClose();
    }

    public override void onClose()
    {
        base.onClose();
    }


    /// <summary>
    /// Buy or send mode, set from the Hashtable in onShow. It decides whether the currency buttons
    /// buy or gift.
    /// </summary>
    MallCellIsBuyOrSend type;
    protected override void onShow()
    {
        base.onShow();
        // The parameter is expected to be the Hashtable built by CellMallItem. Any other value
        // leaves the previous id and mode in place.
        if (mWinParam != null && mWinParam is Hashtable)
        {
            Hashtable hs = mWinParam as Hashtable;
            mallItemId = hs.HashToInt("id");
            type = (MallCellIsBuyOrSend)hs.HashToInt("type");
        }
        initData(mallItemId);
    }

    /// <summary>
    /// Visibility follows the base price, while the shown and checked amount is the effective
    /// price. For example, a base of 200 with a discount of 150 shows 150, and a discount of 0
    /// shows 200.
    /// </summary>
    private void initData(int id)
    {
        t_mallBean bean = BeanFactory.getMallBean(id);
        Res.Singleton.SetImageSprite(mImgItemIcon, bean.t_item_icon);
        Res.Singleton.SetImageSprite(imgItemBg, bean.t_bg_icon);
        int defGold = bean.t_price_gold;
        int disGold = bean.t_price_discount_gold;
        int defRmb = bean.t_price_rmb;
        int disRmb = bean.t_price_discount_rmb;
        int defJew = bean.t_price_jew;
        int disJew = bean.t_price_discount_jew;

        int defRune = bean.t_price_rune;
        int disRune = bean.t_price_discount_rune;

        gold = (disGold == 0) ? bean.t_price_gold : disGold;
        rmb = (disRmb == 0) ? bean.t_price_rmb : disRmb;
        jew = (disJew == 0) ? bean.t_price_jew : disJew;
        rune = (disRune == 0) ? bean.t_price_rune : disRune;
        // The four panel groups and the four buttons are toggled by the same base-price test, so
        // each visible price has a matching button.
        mComPriceShow.getGameobject(0).SetActive((defGold == 0) ? false : true);
        mComPriceShow.getGameobject(1).SetActive((defRmb == 0) ? false : true);
        mComPriceShow.getGameobject(2).SetActive((defJew == 0) ? false : true);
        mComPriceShow.getGameobject(3).SetActive((defRune == 0) ? false : true);

        mBtnGoldBuy.gameObject.SetActive((defGold == 0) ? false : true);
        mBtnRmbBuy.gameObject.SetActive((defRmb == 0) ? false : true);
        mBtnJewBuy.gameObject.SetActive((defJew == 0) ? false : true);
        btnRuneBuy.gameObject.SetActive((defRune == 0) ? false : true);

        setText(txtGoldPrice, gold.ToString());
        setText(txtRmbPrice, rmb.ToString());
        setText(txtJewPrice, jew.ToString());

        setText(txtRunePrice, rune.ToString());
    }
}
