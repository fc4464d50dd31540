/*
 * Popup for buying a mall item in a chosen quantity with a single currency. It receives a mall id
 * as an int and reads the mall bean and the linked item bean. It then picks the first priced
 * currency and sets the purchase cap from the entry's limit. The plus and minus buttons keep the
 * quantity between 1 and the cap and recompute the total. Confirm checks the balance for the total
 * before sending the buy request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Data.Beans;

public class WindowBuyItemOnMall:BaseUIWindow
{
    Image mImgItemFarm;
    Image mImgItemIcon;
    Text mTxtItemName;
    Text mTxtItemDis;
    Button mBtnRe;
    Button mBtnAdd;
    Text mTxtNum;
    Image mImgPrice;
    Text mTxtPrice;
    Button mBtnClose;
    Button mBtnSure;

    private int mallId;
    /// <summary>
    /// Current quantity. clearComponents resets it to 1, so the next open starts again at one.
    /// </summary>
    private int num=1;
    private t_mallBean mallBean;
	/// <summary>
	/// The default cap of 100 applies when the entry has no limit type.
	/// </summary>
	private int maxBuy = 100;
    /// <summary>
    /// Quantity times the unit price. It is recomputed on every step and is the amount checked on
    /// confirm.
    /// </summary>
    private int allPrice;
    private int itemPrice;
    private MoneyType type;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImgItemFarm = getComponent<Image>(0);
        mImgItemIcon = getComponent<Image>(1);
        mTxtItemName = getComponent<Text>(2);
        mTxtItemDis = getComponent<Text>(3);
        mBtnRe = getComponent<Button>(4);
        mBtnAdd =getComponent<Button>(5);
        mTxtNum = getComponent<Text>(6);
        mImgPrice = getComponent<Image>(7);
        mTxtPrice = getComponent<Text>(8);
        // Indices 0 to 10 must match the prefab's component list.
        mBtnClose = getComponent<Button>(9); ;
        mBtnSure = getComponent<Button>(10);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mImgItemFarm = null;
        mImgItemIcon = null;
        mTxtItemName = null;
        mTxtItemDis = null;
        mBtnRe = null;
        mBtnAdd = null;
        mTxtNum = null;
        mImgPrice = null;
        mTxtPrice = null;
        mBtnClose= null;
        mBtnSure = null;

        num = 1;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnRe, onBtnReClick);
        addButtonListener(mBtnAdd, onBtnAddClick);
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnSure, onBtnSureClick);
    }

    void onBtnReClick()
    {
        // Clamped at 1, so pressing minus at quantity 1 leaves 1.
        num--;
        if (num <= 1)
        {
            num = 1;
        }
        // For example, a unit price of 20 and a quantity of 3 gives 60.
        allPrice = num * itemPrice;
        setText(mTxtPrice, string.Format("X {0}", allPrice));
        setText(mTxtNum, num.ToString());
    }

    void onBtnAddClick()
    {
        num++;
        // Clamped at maxBuy. For example, with a remaining limit of 2, pressing plus twice from 1
        // stays at 2.
        if (num >= maxBuy)
        {
            num = maxBuy;
        }
        allPrice = num * itemPrice;
        setText(mTxtPrice, string.Format("X {0}", allPrice));
        setText(mTxtNum, num.ToString());
    }

    void onBtnSureClick()
    {
        // A shortfall keeps the window open and only shows a tip. It does not close the window.
        if (!PlayerInfo.Singleton.getPlayerMoneyIsEnough(type, allPrice))
        {
            PublicWindowManager.Singleton.openTipWindow(string.Format("您的{0}不足,购买失败", PlayerInfo.Singleton.getMoneyStringNameByType(type)), 2f);
            return;
        }
        // The MoneyType is passed as the currency argument as its int value, along with the chosen
        // quantity.
        MallStoreService.Singleton.reqBuyMallItem(0, mallId, (int)type, num);
        onClose();
    }

    protected override void onShow()
    {
        base.onShow();
        // The parameter is the bare mall id that CellMallItem passes. A non-int value keeps the
        // previous id.
        if(mWinParam != null && mWinParam is int)
        {
            mallId = (int)mWinParam;
        }
        initWindow();
    }

    private void initWindow()
    {
        // setLimitBuy runs right after the bean loads, because it reads the bean's limit type.
        mallBean = BeanFactory.getMallBean(mallId);
        setLimitBuy();

        int itemId = mallBean.t_item_id;
        t_itemBean itemBean = BeanFactory.getItemBean(itemId);
        Res.Singleton.SetImageSprite(mImgItemFarm,itemBean.t_bg_icon);
        Res.Singleton.SetImageSprite(mImgItemIcon, itemBean.t_icon);
        setText(mTxtItemName, itemBean.t_name);
        setText(mTxtItemDis, itemBean.t_desc);

        type = getMoneyType();
        setText(mTxtNum, num.ToString());
        itemPrice = getDiscountPrice(type);
        allPrice = num * itemPrice;
        // The label starts at the unit price, and the step buttons then switch it to the total.
        setText(mTxtPrice, string.Format("X {0}", itemPrice));
        Res.Singleton.SetImageSprite(mImgPrice,PlayerInfo.Singleton.getMoneyImgNameByType(type));
    }

    void setLimitBuy()
    {
        // The cap is reset to 100 on every open. For a limited entry, the cap is the remaining
        // count, and a count of 0 becomes a cap of 1.
        maxBuy = 100;
        if (mallBean.t_limit_type != 0)
        {
            int count = MallStoreService.Singleton.getItemLimitCount(mallId);
            if(count==0)
            {
                maxBuy = 1;
            }
            else
            {
                maxBuy = count;
            }
        }
    }

    /// <summary>
    /// Currencies are checked in the order rune, gold, rmb, jewel, and the first nonzero price
    /// wins. If no price is set, gold is used.
    /// </summary>
    MoneyType getMoneyType()
    {
        if (mallBean.t_price_rune != 0)
        {
            return MoneyType.rune;
        }
        if (mallBean.t_price_gold != 0)
        {
            return MoneyType.gold;
        }
        if (mallBean.t_price_rmb != 0)
        {
            return MoneyType.rmb;
        }
        if (mallBean.t_price_jew != 0)
        {
            return MoneyType.diamond;
        }
        return MoneyType.gold;
    }

    /// <summary>
    /// Returns the discounted price for the chosen currency when it is nonzero, and the base price
    /// otherwise. A type outside the four cases returns 0.
    /// </summary>
    int getDiscountPrice(MoneyType type)
    {
        int val=0;
        switch (type)
        {
            case MoneyType.gold:
                int diaGold = (mallBean.t_price_discount_gold == 0) ? mallBean.t_price_gold: mallBean.t_price_discount_gold;
                val = diaGold;
                return diaGold;
            case MoneyType.rmb:
                int diaRMB = (mallBean.t_price_discount_rmb == 0) ? mallBean.t_price_rmb: mallBean.t_price_discount_rmb;
                val = diaRMB;
                return diaRMB;
            case MoneyType.rune:
                int diaRune = (mallBean.t_price_discount_rune == 0) ? mallBean.t_price_rune : mallBean.t_price_discount_rune;
                val = diaRune;
                return diaRune;
                
            case MoneyType.diamond:
                int diaJew = (mallBean.t_price_discount_jew == 0) ? mallBean.t_price_jew: mallBean.t_price_discount_jew;
                val = diaJew;
                return diaJew;
            default:
                return val;
        }
    }
}
