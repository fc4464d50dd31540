/*
 * Coin store window: it lists the coin mall rows for pay way 0 whose status is not 1, builds one
 * CellRMBItem per row from the ins_Item template and hands them to a vertical container. Each cell
 * shows a row's count, icon, price and description, and after a confirmation popup sends a buy
 * request with the row's t_id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

public class CellRMBItem: SampleUICell
{
	private Button btnBuy;
	private Text txtCount;
	private Image imgIcon;
	private Text txtPrice;
	private Text txtDes;
	private t_coinmallBean bean;

	private void initCompent()
	{
		// Components are fetched by position 0 to 4 in the cell's list, so that list's order must
		// stay button, count, icon, price, description.
		btnBuy = this.getComponent<Button> (0);
		txtCount = this.getComponent<Text> (1);
		imgIcon = this.getComponent<Image> (2);

	    txtPrice = this.getComponent<Text>(3);
		txtDes = this.getComponent<Text> (4);
	}

	protected override void addListeners ()
	{
		base.addListeners ();
		// Lookups happen here because the button must exist before its listener is added.
		initCompent ();
		addButtonListener (btnBuy,buy,true);
	}

	protected override void removeListeners ()
	{
		base.removeListeners ();
	}

	protected override void onShow ()
	{
		base.onShow ();
		// The row passed as the only data item in creatCell.
		bean = mDatas [0] as t_coinmallBean;
	    setText(txtCount,bean.t_item_count.ToString());
		
		SingletonTemplate<Res>.Singleton.SetImageSprite (imgIcon,bean.t_item_icon);
        // A nonzero discount replaces the price: price 30 with discount 25 shows 25, and discount
        // 0 shows 30.
        var jin = bean.t_price_discount != 0 ? bean.t_price_discount : bean.t_price;
	    setText(txtPrice, jin.ToString());
		setText (txtDes,bean.t_description);
	}

	void buy()
	{
		SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow ("你确定要购买此商品吗", sureBuy, null, "确定", "取消", "提示");
	}

	void sureBuy()
	{
		// Sends only the row id.
		SingletonTemplate<RechargeService>.Singleton.reqBuyCoin (bean.t_id);
	}

	public override void onDestroy()
	{
		base.onDestroy ();
		btnBuy = null;
		txtCount = null;
		imgIcon = null;
		txtPrice = null;
		txtDes = null;
	}
}

public class WindowRmbStore : BaseUIWindow
{
	Button mBtn_close;
	SampleContainer mContainerGridVertical;
	private GameObject mIns_Item;

	public WindowRmbStore ()
	{

	}
	protected override void cacheComponents ()
	{
		base.cacheComponents ();
		mBtn_close = getComponent<Button>("btn_close");
		mContainerGridVertical = getComponent<SampleContainer>("ContainerGridVertical");
		mIns_Item = getGameobject("ins_Item");
	}

	protected override void clearComponents ()
	{
		base.clearComponents ();
		mBtn_close = null;mContainerGridVertical = null;mIns_Item = null;
	}

	protected override void addListeners ()
	{
		base.addListeners ();
		addButtonListener (mBtn_close, onClose, true);
	}

	protected override void removeListeners ()
	{
		base.removeListeners ();
	}

	protected override void onShow ()
	{
		base.onShow ();
		creatCell ();
	}

	void creatCell()
	{
        var payWay = -1;
        // Only rows with t_payway 0 are listed.
        payWay = 0;//android
	    var coinMallList = BeanFactory.GetBeanDataManager()
	        .t_coinmallContainer.getList();
		List<SampleCell> cellList = new List<SampleCell> ();
        foreach (var coinmallBean in coinMallList) {
            if (coinmallBean.t_payway == payWay)
            {
                if (coinmallBean.t_status == 1) continue;
                SampleCell sampleCellDamage = SampleCell.create<CellRMBItem>(mIns_Item, this, null,
                    new object[] { coinmallBean });
                cellList.Add(sampleCellDamage);
			}
		}

	    mContainerGridVertical.setDatas (cellList);
		mContainerGridVertical.display ();
		// The template is hidden after the cells are built from it.
		mIns_Item.SetActive(false);
	}
}
