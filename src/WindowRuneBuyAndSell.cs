/*
 * A popup for one rune from the bag: it shows the rune's name, owned count, sell price, mall buy
 * price and attributes, then buys one through the mall or sells one through RuneService. The
 * window parameter must be a WindowRuneBagCell. SetInfo keeps it in cell, and the click handlers
 * read cell and price.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

public class WindowRuneBuyAndSell : BaseUIWindow
{
    private WindowRuneBagCell cell;
    private RuneAttributeInfo attInfo;

    private int price;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        attInfo = new RuneAttributeInfo(getComponent<UIInterface>("ins_attItem"));
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        attInfo = null;
        cell = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_buy", OnClickBuy);
        addButtonListener("btn_sell", OnClickSell);
        addButtonListener("btn_close", OnClickClose);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();

        SetInfo(mWinParam as WindowRuneBagCell);
    }

    private void SetInfo(WindowRuneBagCell cell)
    {
        this.cell = cell;

        RuneBagItem item = cell.item;
        int count = cell.count;
        // The mask shows when none of this rune is owned.
        getGameobject("obj_mask").SetActive(count == 0);
        setText("txt_name", item.bean.t_name);
        setText("txt_count", "拥有:" + cell.count);
        setText("txt_sellmoney", item.bean.t_sell_price.ToString());

        setImage("img_icon", item.bean.t_icon1);
        setImage("img_iconbg", item.bean.t_icon2);

        t_mallBean mbean = BeanFactory.getMallBean(item.bean.t_mallId);
        // A rune with no mall entry shows, and uses, a buy price of 0.
        if (mbean != null)
        {
        	this.setText("txt_buymoney", mbean.t_price_rune.ToString());
        	price = mbean.t_price_rune;
        } 
        else 
        {
        	this.setText("txt_buymoney", "0");
        	price = 0;
        }


        attInfo.SetInfo(item.attributeBean);
    }

    private void OnClickBuy()
    {    	
    	// The rune currency is checked against the price taken in SetInfo. The window closes
    	// whether or not a request was sent.
    	if (!SingletonTemplate<PlayerInfo>.Singleton.getPlayerMoneyIsEnough(MoneyType.rune, price))
        {
        	SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("铭文碎片不足,购买失败", 2);
        }
        else
        {
        	//请求购买铭文碎片
            SingletonTemplate<MallStoreService>.Singleton.reqBuyMallItem(0, cell.item.bean.t_mallId, 3, 1);
        }
    	onClose();
    }

    private void OnClickSell()
    {
        // Selling is refused when every owned copy is equipped, e.g. count 2 with dressCount 2. A
        // count of 3 with dressCount 2 allows selling one.
        if (cell.count <= cell.dressCount)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openUpTipWindow("该铭文已全部装备到了铭文页上,不能出售!");
            return;
        }

        // Level 3 and above asks for confirmation and closes only on confirm; cancelling leaves
        // the window open. Lower levels sell one copy at once.
        if (cell.item.bean.t_level >= 3)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow("确定出售该铭文吗?", () =>
            {
                SingletonTemplate<RuneService>.Singleton.reqSellSune(cell.item.bean.t_id, 1);
                onClose();
            }, null, "确定", "取消", "提示");
        }
        else
        {
            SingletonTemplate<RuneService>.Singleton.reqSellSune(cell.item.bean.t_id, 1);
            onClose();
        }
    }

    private void OnClickClose()
    {
        onClose();
    }
}
