/*
 * onShow reads the item and its table row, then calls SetCount(1). The minus, add and max buttons
 * all pass through SetCount, which clamps the count. Selling sends the current count and closes
 * the window.
 */
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// Sells some of one BagItem (the window parameter): a count from 1 to the item's count, shown with
/// its price t_sell_price × count in the t_sell_type currency.
/// </summary>
public class WindowItemSell : BaseUIWindow
{
    private BagItem mItem;
    private t_itemBean mBean;
    private int mCount;

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", onClose);
        addButtonListener("btn_minus", OnClickMinus);
        addButtonListener("btn_add", OnClickAdd);
        addButtonListener("btn_max", OnClickMax);
        addButtonListener("btn_sell", OnClickSell);
    }

    protected override void onShow()
    {
        base.onShow();
        mItem = mWinParam as BagItem;
        mBean = BeanFactory.getItemBean(mItem.modelId);
        setText("txt_name", mBean.t_name);
        setImage("img_icon", mBean.t_icon);
        setImage("img_money", SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType((MoneyType)mBean.t_sell_type));
        SetCount(1);
    }

    void SetCount(int count)
    {
        // E.g. with 5 items, 0 becomes 1 and 6 becomes 5, so minus and add stop at the ends of the
        // range.
        mCount = Mathf.Clamp(count, 1, mItem.count);
        setText("txt_count", mCount.ToString());
        // The price is recomputed on each count change, e.g. t_sell_price 20 × 3 = 60.
        setText("txt_price", (mBean.t_sell_price * mCount).ToString());
    }

    void OnClickMinus()
    {
        SetCount(mCount - 1);
    }

    void OnClickAdd()
    {
        SetCount(mCount + 1);
    }

    void OnClickMax()
    {
        SetCount(mItem.count);
    }

    void OnClickSell()
    {
        SingletonTemplate<BagService>.Singleton.reqSellItem(mItem.id, mCount);
        // The window closes right after the request, without waiting for a reply.
        onClose();
    }
}
