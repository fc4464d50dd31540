using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// Child of WindowBackpack showing the selected BagItem (the window parameter): name, description,
/// icon and count, with use (when t_auto_use is set; all at once when t_can_use_more is set; fragments open the exchange store) and
/// sell (when t_can_sell is set).
/// </summary>
public class WindowChildItemExplain : BaseUIChildWindow
{
    private BagItem mItem;
    private t_itemBean mBean;

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_use", OnClickUse);
        addButtonListener("btn_sell", OnClickSell);
    }

    public override void onDisplay()
    {
        base.onDisplay();
        mItem = mWinParam as BagItem;
        mBean = BeanFactory.getItemBean(mItem.modelId);
        setText("txt_name", mBean.t_name);
        setText("txt_desc", mBean.t_desc);
        setImage("img_bg", mBean.t_bg_icon);
        setImage("img_icon", mBean.t_icon);
        setText("txt_count", mItem.count.ToString());
        getGameobject("btn_use").SetActive(mBean.t_auto_use == 1 && !mItem.invalid);
        getGameobject("btn_sell").SetActive(mBean.t_can_sell == 1);
    }

    void OnClickUse()
    {
        // Fragments (t_type 15) are spent in the exchange store, opened once the shop list has come.
        if (mBean.t_type == 15)
        {
            SingletonTemplate<MallStoreService>.Singleton.reqOpenMall(1, () => SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowExchangeStore));
            return;
        }
        int count = mBean.t_can_use_more == 1 ? mItem.count : 1;
        SingletonTemplate<BagService>.Singleton.reqUseItem(mItem.id, count);
    }

    void OnClickSell()
    {
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowItemSell, mItem);
    }
}
