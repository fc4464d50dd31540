/*
 * Shows one day of the monthly sign-in grid. WindowSigninToday creates one cell per SignInfo and
 * passes it as the cell's first data item. addListeners looks up the widgets, and onShow reads
 * that day's config row to draw the reward and the two state markers.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class CellDailySignin : SampleUICell
{
    private Image mImgItemIcon;
    private Text mTxtNum;

    private Image mImgIsRepair;
    private Image mImgSigned;

    private int day;

  protected override void addListeners()
  {
        base.addListeners();
        this.initComponents();
  }

    private void initComponents()
    {
        this.mImgItemIcon = getComponent<Image>(0);
        mTxtNum = getComponent<Text>(1);
        mImgIsRepair = getComponent<Image>(2);
        mImgSigned=getComponent<Image>(3);
    }



  protected override void removeListeners()
  {
    base.removeListeners();
  }

  protected override void onShow()
  {
    base.onShow();
    // Cells given no data, or data of another type, keep whatever they last showed.
    if (this.mDatas == null || !(this.mDatas[0] is SignInfo))
      return;
    this.initCell((SignInfo) this.mDatas[0]);
  }

  private void initCell(SignInfo info)
  {
    t_signinBean signBean = BeanFactory.getSignBean(info.id);
    this.day = signBean.t_day;
    // A nonzero money amount takes priority over the item field. Otherwise t_award_item is split
    // on '_' into an item id and a count string, so 1001_5 would show item 1001's icon and X5.
    if (signBean.t_award_money != 0)
    {
      string moneyImgNameByType = PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType) signBean.t_award_money_type);
      Res.Singleton.SetImageSprite(this.mImgItemIcon, moneyImgNameByType);
      this.setText(this.mTxtNum, string.Format("X{0}", signBean.t_award_money.ToString()));
    }
    else
    {
      string[] strArray = signBean.t_award_item.split('_');
      int id = int.Parse(strArray[0]);
      string s = strArray[1];
      t_itemBean itemBean = BeanFactory.getItemBean(id);
      Res.Singleton.SetImageSprite(this.mImgItemIcon, itemBean.t_icon);
      this.setText(this.mTxtNum, string.Format("X{0}", s));
    }

        // Only state 2 shows the repair marker and only state 1 shows the signed marker; any other
        // state hides both.
        this.mImgIsRepair.gameObject.SetActive(info.state == 2);
        this.mImgSigned.gameObject.SetActive(info.state == 1);
  }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgItemIcon = null;
        mTxtNum = null;
        mImgIsRepair = null;
        mImgSigned = null;
    }
}
