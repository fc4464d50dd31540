/*
 * Drives the sign-in progress panel inside WindowSigninToday: the sign button, the progress
 * slider, the repair price and the row of accumulated reward boxes. Init looks up the widgets
 * before setBtnText and creatSignBox use them. The window also registers those two methods as
 * event handlers, so the panel redraws when its events fire.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Message;


public class UIDailySigninBox : UIInterfaceItem
{
    private GameObject objPrice;
    private Slider slider;
    private RectTransform txtBtnSign;

  public UIDailySigninBox(UIInterface face, BaseWindow window)
    : base(face, window)
  {
  }

  public override void Init(object param)
  {
    base.Init(param);
    this.init();
    this.setBtnText(null);
    this.creatSignBox(null);
  }

    private void init()
    {
        slider = getComponent<Slider>(7);
        objPrice = getGameobject("ins_repairPrice");

        this.addButtonListener("btnSignin", () => this.reqSign(), true);
        txtBtnSign = getComponent<RectTransform>("txtBtn");
    }

  /// <summary>
  /// If today is not signed, this sends reqSign(0). Once today is signed, a day in state 2 allows a
  /// repair sign with reqSign(1), provided the player holds the price read from global row 1035;
  /// otherwise a tip is shown.
  /// </summary>
  private void reqSign()
  {
    if (SingletonTemplate<SigninSystem>.Singleton.todayIsSigned())
    {
      if (SingletonTemplate<SigninSystem>.Singleton.getSignListIsCanRepairSign())
      {
        // The global string is split on '_' into a money type and an amount, so 1_50 would mean
        // type 1 and 50 of it.
        string[] strArray = BeanFactory.getGlobalBean(1035).t_string_param.split('_');
        MoneyType moneyType = (MoneyType) int.Parse(strArray[0]);
        int int_param = int.Parse(strArray[1]);
        if (SingletonTemplate<PlayerInfo>.Singleton.getPlayerMoneyIsEnough(moneyType, int_param))
        {
          SingletonTemplate<SignInService>.Singleton.reqSign(1);
        }
        else
        {
          string typeString = SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType(moneyType);
          SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(string.Format("玩家[{0}]额度不足,补签失败~", typeString));
        }
      }
      else
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("这月没有可以补签的日期,请玩家明天再来哦~");
    }
    else
      SingletonTemplate<SignInService>.Singleton.reqSign(0);
  }

  /// <summary>
  /// Refreshes the slider and boxes first, then picks the label from three cases: not signed,
  /// signed with a repairable day, or signed with none. Only the last branch makes the button
  /// non-interactable.
  /// </summary>
  public void setBtnText(BaseEvent e = null)
  {
    this.creatSignRate();
    this.creatSignBox(null);
    if (!SingletonTemplate<SigninSystem>.Singleton.todayIsSigned())
    {
      this.setText("txtBtn", "签到");
      this.objPrice.SetActive(false);
      txtBtnSign.anchoredPosition = new Vector2(0,0);
    }
    else if (SingletonTemplate<SigninSystem>.Singleton.todayIsSigned() && SingletonTemplate<SigninSystem>.Singleton.getSignListIsCanRepairSign())
    {
      this.setText("txtBtn", "补签");
      this.objPrice.SetActive(true);
      this.setSignPrice();
    }
    else if (SingletonTemplate<SigninSystem>.Singleton.todayIsSigned() && !SingletonTemplate<SigninSystem>.Singleton.getSignListIsCanRepairSign())
    {
      this.setText("txtBtn", "已签到");
      this.getComponent<Button>("btnSignin").interactable = false;
      this.objPrice.SetActive(false);
      txtBtnSign.anchoredPosition = new Vector2(0, 0);
    }
  }

  private void setSignPrice()
  {
    string[] strArray = BeanFactory.getGlobalBean(1035).t_string_param.split('_');
    MoneyType tType = (MoneyType) int.Parse(strArray[0]);
    string font_text = strArray[1];
    this.setImage("imgIcon", SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(tType));
    this.setText("txtPrice", font_text);
    // Moves the label up 20 units while the price row is shown; the other branches reset it to 0.
    txtBtnSign.anchoredPosition = new Vector2(0, 20);
  }

  private void creatSignRate()
  {
    slider.value = SingletonTemplate<SigninSystem>.Singleton.getDailySignRate();
  }

  public void creatSignBox(BaseEvent e = null)
  {
    GameObject objCell = this.getGameobject("cellDailySignBox");
    List<t_signinboxBean> thisMonthBox = SingletonTemplate<SigninSystem>.Singleton.getThisMonthBox();
    List<SampleCell> userData = new List<SampleCell>();
    // Stops one short of Count, leaving out the box with the highest day. WindowSigninToday shows
    // that box with its own claim button.
    for (int index = 0; index < thisMonthBox.Count - 1; ++index)
    {
      SampleCell @base = SampleCell.create<CellDailySigninBox>(objCell, this.baseWindow, new Vector2?(), thisMonthBox[index]);
      userData.Add(@base);
    }
    // The template object is hidden once the cells have been created from it.
    objCell.SetActive(false);
    this.getComponent<SampleContainer>("ContainerHorizon").setDatas(userData);
    this.getComponent<SampleContainer>("ContainerHorizon").display();
  }
}
