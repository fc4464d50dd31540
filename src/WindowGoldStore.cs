/*
 * Lists coin-mall offers: on show, each t_coinmall bean gets a row cloned from a hidden template,
 * and clicking a row asks RechargeService to buy that offer by its id.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public class WindowGoldStore : BaseUIWindow
{
	private UIInterface item;

	protected override void cacheComponents()
	{
		base.cacheComponents();
		item = getComponent<UIInterface>("ins_Item");
		// The template is hidden so that only its copies appear.
		item.gameObject.SetActive(false);
	}

	protected override void clearComponents()
	{
		base.clearComponents();
		item = null;
	}

	protected override void addListeners()
	{
		base.addListeners();
		addButtonListener("btn_close", OnClickClose, true);
	}

	protected override void onShow()
	{
		base.onShow();
		List<Data.Beans.t_coinmallBean> list = BeanFactory.GetBeanDataManager().t_coinmallContainer.getList();
		foreach (Data.Beans.t_coinmallBean item in list)
		{
			CreateItem(item);
		}
	}

	private void CreateItem(Data.Beans.t_coinmallBean bean)
	{
		// Rows are not kept by the window; each row holds its bean for its own click handler.
		UIInterface o = item.CopyObject(true);
		WindowGoldItem windowGoldItem = new WindowGoldItem(o);
		windowGoldItem.SetInfo(bean);
	}

	public void OnClickClose()
	{
		onClose();
	}
}
public class WindowGoldItem : UIInterfaceItem
{
	private Data.Beans.t_coinmallBean bean;

	public WindowGoldItem(UIInterface ins)
		: base(ins)
	{
		addButtonListener("btn_bg", OnClickBuy, true);
	}

	public void SetInfo(Data.Beans.t_coinmallBean bean)
	{
		this.bean = bean;
		setText("txt_count", bean.t_item_count.ToString());
		setImage("img_icon", bean.t_item_icon);
		setText("txt_count2", bean.t_price.ToString());
	}

	private void OnClickBuy()
	{
		SingletonTemplate<RechargeService>.Singleton.reqBuyCoin(bean.t_id);
	}
}
