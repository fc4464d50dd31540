/*
 * A store cell for one exchange offer, built from the MallItemInfo in its first data item.
 * initCell looks up the exchange entry for that item id. It then fills in the name, background,
 * icon, the required item's icon and price, the discount group, the tip badge and the buy-button
 * sprite. Tapping the cell dispatches event 101048 with the exchange entry, which the exchange
 * window uses to switch its preview. Tapping buy compares the bag count of the required item with
 * the price, then either shows a tip or sends the purchase request.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Data.Beans;
using Message;


/// 兑换信息cell

public class CellExchangItem : SampleUICell
{
    private Text mTxtName;
    private Image mImgitemFarm;
    private Image mImgItemIcon;
    private UIInterface mObjGoldGroup;
    private Image mImgTip;
    private Text mTxt_Tip;
    private Button mBtnCell;
    private Button mBtnBuy;
    private Image imgBuy;
    private UIInterface mObjDisGoldGroup;

    private MallItemInfo data;
    /// <summary>
    /// Exchange entry for the current item; set in initCell and read by getPrice and the cell-click
    /// event.
    /// </summary>
    private t_exchangeBean exBean;
    /// <summary>
    /// Id of the item paid for this offer; set in initCell and read when buy is tapped.
    /// </summary>
    private int needItemId;
    public CellExchangItem()
        : base()
    { }

    private void initComponents()
    {
        mTxtName = getComponent<Text>((int)CellExchangItem_components.txtName);
        mImgitemFarm = getComponent<Image>((int)CellExchangItem_components.imgItemFarm);
        mImgItemIcon = getComponent<Image>((int)CellExchangItem_components.imgItemIcon);
        mObjGoldGroup = getComponent<UIInterface>((int)CellExchangItem_components.objMoneyGroup);
        mImgTip = getComponent<Image>((int)CellExchangItem_components.imgTip);
        mTxt_Tip = getComponent<Text>((int)CellExchangItem_components.txtTip);
        mBtnCell = getComponent<Button>((int)CellExchangItem_components.btnCell);
        mBtnBuy = getComponent<Button>((int)CellExchangItem_components.btnBuy);
        // The Image on the buy button's own slot, so the button's sprite can be swapped in
        // initCell.
        imgBuy = getComponent<Image>((int)CellExchangItem_components.btnBuy);
        mObjDisGoldGroup = getComponent<UIInterface>((int)CellExchangItem_components.objDisMoneyGroup);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnCell, onBtnCellClick, true);
        addButtonListener(mBtnBuy, onBtnBuyClick, true);
    }

    private void onBtnCellClick()
    {
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101048, exBean);
        playChooseVoice();
    }

    private void onBtnBuyClick()
    {
        int num = SingletonTemplate<BagService>.Singleton.getItemNum(needItemId);
        // Example: with discount 80 and count 100 the price is 80, so holding 79 shows the tip and
        // sends no request.
        if (num < getPrice())
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("所需道具不足,兑换失败", 2f);
            return;
        }
        //请求购买接口
        SingletonTemplate<MallStoreService>.Singleton.reqBuyMallItem(1, data.itemId, 0, 1);
    }

    protected override void onShow()
    {
        base.onShow();
        // If the first item is not a MallItemInfo, data from the previous show is kept and
        // initCell uses it again.
        if (mDatas != null && mDatas[0] is MallItemInfo)
        {
            data = mDatas[0] as MallItemInfo;
        }
        initCell();

    }

    private void initCell()
    {
        exBean = BeanFactory.getExchangBean(data.itemId);

        setText(mTxtName, exBean.t_name);
        //背景图
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgitemFarm, exBean.t_bg_icon);
        //道具图
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgItemIcon, exBean.t_item_icon);

        //需要道具
        needItemId = exBean.t_item_exchang_id;
        t_itemBean itemBean = BeanFactory.getItemBean(needItemId);
        mObjGoldGroup.setImage(1, itemBean.t_icon);
        mObjGoldGroup.setText(0, getPrice().ToString());

        // The second money group is shown only when a discount is set. It displays the full
        // exchange count, while the first group shows the discounted price.
        mObjDisGoldGroup.gameObject.SetActive(!(exBean.t_item_discount == 0));
        mObjDisGoldGroup.setText(0, exBean.t_exchange_count.ToString());
        mImgTip.gameObject.SetActive(!exBean.t_icon_title.isNullOrEmpty());
        setText(mTxt_Tip, exBean.t_icon_title);

        // The buy button's sprite depends on whether the player already has this store item.
        if (SingletonTemplate<PlayerInfo>.Singleton.getPlayerIsHaveMallStoreItem(data.itemId))
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(imgBuy,"sc-an05");
        }
        else
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(imgBuy,"sc-an03");
        }
        
    }

    private int getPrice()
    {
        // A nonzero discount replaces the exchange count as the price. For example, discount 0
        // with count 50 gives 50.
        return exBean.t_item_discount != 0 ? exBean.t_item_discount : exBean.t_exchange_count;
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mTxtName = null;
        mImgitemFarm = null;
        mImgItemIcon = null;
        mObjGoldGroup = null;
        mImgTip = null;
        mTxt_Tip = null;
        mBtnCell = null;
        mBtnBuy = null;
        mObjDisGoldGroup = null;
        imgBuy = null;
    }
}
