/*
 * Draws one accumulated sign-in reward box and lets the player claim it. UIDailySigninBox creates
 * the cell with a t_signinboxBean as its first data item, and onShow stores it and redraws. The
 * click handler compares the box's day threshold with SigninSystem's signed count before asking
 * SignInService for the reward.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CellDailySigninBox : SampleUICell
{

    private Image mImgBoxIcon;
    private Button btnBox;
    private Text txtDay;
    private Image imgIsEnough;

    private t_signinboxBean bean;

  protected override void addListeners()
  {
    base.addListeners();
    this.initComponents();
    this.addButtonListener(this.btnBox, (UnityAction)(() =>
    {
            // This is checked again at click time against the current signed count. For example, 5
            // signed days against a 7-day box shows the tip instead of sending a request.
            if (SingletonTemplate<SigninSystem>.Singleton.getSignedDayNum() >= bean.t_day)
            {
                SingletonTemplate<SignInService>.Singleton.reqGetAccumulateReward(this.bean.t_id);
            }
            else
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("您的签到天数还不够领取此宝箱~");
            }
    }), true);
  }

    private void initComponents()
    {
        mImgBoxIcon = getComponent<Image>(0);

        btnBox = getComponent<Button>(0);

        txtDay = getComponent<Text>(1);
        imgIsEnough = getComponent<Image>(2);
    }


  protected override void removeListeners()
  {
    base.removeListeners();
  }

  protected override void onShow()
  {
    base.onShow();
    if (this.mDatas != null && this.mDatas[0] is t_signinboxBean)
      this.bean = (t_signinboxBean) this.mDatas[0];
    this.initCell();
  }

  private void initCell()
  {
    int tDay = this.bean.t_day;
    this.imgIsEnough.gameObject.SetActive(SingletonTemplate<SigninSystem>.Singleton.getSignedDayNum() >= tDay);
    this.setText(this.txtDay, string.Format("{0}天", (object) this.bean.t_day));
    // Boxes already listed in curMonthAward show the opened icon and get a disabled button, so
    // clicks on them no longer reach the listener.
    if (SingletonTemplate<SigninSystem>.Singleton.curMonthAward.Contains(this.bean.t_id))
    {
      Res.Singleton.SetImageSprite(this.mImgBoxIcon, this.bean.t_openboxicon);
      this.btnBox.enabled = false;
    }
    else
    {
      Res.Singleton.SetImageSprite(this.mImgBoxIcon, this.bean.t_boxicon);
      this.btnBox.enabled = true;
    }
  }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgBoxIcon = null;
        btnBox = null;
        txtDay = null;
        imgIsEnough = null;
    }
}
