/*
 * Shows the monthly sign-in window: a grid of one CellDailySignin per SignInfo, a signed count, a
 * UIDailySigninBox panel, and a model preview and claim button for the month's top box. onShow
 * fills the grid, sets the model and initialises the panel. Event 101062 redraws the grid and the
 * panel's button, and event 101063, whose Data is a box id, redraws the boxes and the top-box
 * markers. Closing goes through onClose and then TodayPopWindowManager.
 */
using Data.Beans;
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowSigninToday : BaseUIWindow
{

    private UIInterface mIns_ModelPreview;
    private Text mTxtSignRate;
    private SampleContainer mContainerGridVertical;
    private GameObject mCellTodaySignin;
    private UIInterface mCom_DailySignBox;
    private Button mBtnClose;
    private Button btnGetLastAward;
    private GameObject objTip;
    private GameObject objIsGet;

    private UIModelPreview modelShow;
    private UIDailySigninBox UISignBox;


    protected override void cacheComponents()
    {
        base.cacheComponents();

        mIns_ModelPreview = getComponent<UIInterface>("ins_ModelPreview");
        mTxtSignRate = getComponent<Text>("txtSignRate");
        mContainerGridVertical = getComponent<SampleContainer>("ContainerGridVertical");
        mCellTodaySignin = getGameobject("cellTodaySignin");
        mCom_DailySignBox = getComponent<UIInterface>("com_DailySignBox");
        mBtnClose = getComponent<Button>("btnClose");

        objTip = getGameobject("txtTip");
        btnGetLastAward = getComponent<Button>("btnGetLastDay");

        objIsGet = getGameobject("imgIsGet");

        // addListeners binds UISignBox's methods, so this must run before it.
        modelShow = new UIModelPreview(mIns_ModelPreview);
        UISignBox = new UIDailySigninBox(mCom_DailySignBox, this);
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mIns_ModelPreview = null;
        mTxtSignRate = null;
        mContainerGridVertical = null;
        mCellTodaySignin = null;
        mCom_DailySignBox = null;
        mBtnClose = null;

        // Releases the preview before dropping the reference.
        modelShow.RemovePreview();
        modelShow = null;

        btnGetLastAward = null;
        objTip = null;
        objIsGet = null;
    }

  protected override void addListeners()
  {
    base.addListeners();
    this.addButtonListener(this.mBtnClose, () => this.closeWindow(), true);
    this.addButtonListener(this.btnGetLastAward, () => this.getMaxAward(), true);

    // Event 101062 triggers both the grid rebuild and the panel's button refresh. Event 101063
    // triggers the box row rebuild and the top-box check. removeListeners lists the same four
    // pairs.
    SingletonTemplate<GED>.Singleton.ED.addListener(101062, new Action<BaseEvent>(this.initWindow));
    SingletonTemplate<GED>.Singleton.ED.addListener(101062, new Action<BaseEvent>(this.UISignBox.setBtnText));

    SingletonTemplate<GED>.Singleton.ED.addListener(101063, new Action<BaseEvent>(this.UISignBox.creatSignBox));
    SingletonTemplate<GED>.Singleton.ED.addListener(101063, new Action<BaseEvent>(this.getMaxAwardRefush));
  }

  protected override void removeListeners()
  {
    base.removeListeners();
    SingletonTemplate<GED>.Singleton.ED.removeListener(101062, new Action<BaseEvent>(this.initWindow));
    SingletonTemplate<GED>.Singleton.ED.removeListener(101062, new Action<BaseEvent>(this.UISignBox.setBtnText));
    SingletonTemplate<GED>.Singleton.ED.removeListener(101063, new Action<BaseEvent>(this.UISignBox.creatSignBox));
    SingletonTemplate<GED>.Singleton.ED.removeListener(101063, new Action<BaseEvent>(this.getMaxAwardRefush));
  }

  protected override void onShow()
  {
    base.onShow();
    this.initWindow(null);
    this.setGrandPrizeModel();
    this.UISignBox.Init(null);
  }

    private void getMaxAward()
    {
        // Sends the claim request only while the top box id is missing from curMonthAward;
        // otherwise a tip is shown. initWindow shows this button only once every day is signed.
        if (!SingletonTemplate<SigninSystem>.Singleton.MaxDailySigninAwardIsGet())
        {
            SingletonTemplate<SignInService>.Singleton.reqGetAccumulateReward(SingletonTemplate<SigninSystem>.Singleton.getMaxDailySigninAward().t_id);
        }
        else
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("还未达到领取条件~!");
        }
    }

    private void getMaxAwardRefush(BaseEvent e)
    {
        // Ignores calls without an event and acts only when the event's box id is the top box. In
        // that case the tip and button hide and the claimed marker shows.
        if (e == null)
            return;
        if (SingletonTemplate<SigninSystem>.Singleton.getMaxDailySigninAward().t_id == (int)e.Data)
        {
            objTip.SetActive(false);
            btnGetLastAward.gameObject.SetActive(false);
            objIsGet.SetActive(true);
        }
    }

  private void initWindow(BaseEvent e = null)
  {
    List<SignInfo> signList = SingletonTemplate<SigninSystem>.Singleton.signList;
    int signedDayNum = SingletonTemplate<SigninSystem>.Singleton.getSignedDayNum();
    int count = signList.Count;
    this.setText(this.mTxtSignRate, string.Format("{0}/{1}", signedDayNum, count));
    List<SampleCell> userData = new List<SampleCell>();
    foreach (SignInfo info in signList)
    {
      SampleCell @base = SampleCell.create<CellDailySignin>(this.mCellTodaySignin, this, new Vector2?(), info);
      userData.Add(@base);
    }
    this.mCellTodaySignin.SetActive(false);
    this.mContainerGridVertical.setDatas(userData);
    this.mContainerGridVertical.display();

    // All days count as signed only when the signed count equals the list length, for example 28
    // of 28. Then the top box shows either its claim button or, once claimed, the claimed marker.
    bool isSigned = signedDayNum == count;
    objTip.SetActive(!isSigned);
    btnGetLastAward.gameObject.SetActive(isSigned&&!SingletonTemplate<SigninSystem>.Singleton.MaxDailySigninAwardIsGet());
    objIsGet.SetActive(isSigned && SingletonTemplate<SigninSystem>.Singleton.MaxDailySigninAwardIsGet());
  }

  private void setGrandPrizeModel()
  {
    t_signinboxBean maxDailySigninAward = SingletonTemplate<SigninSystem>.Singleton.getMaxDailySigninAward();
    // An empty reward item leaves the preview blank. Otherwise only the id before the first '_' is
    // used, and item type 6 or 7 picks the hero or default model.
    if (maxDailySigninAward.t_award_item.isNullOrEmpty())
      return;
    int id = int.Parse(maxDailySigninAward.t_award_item.split('_')[0]);
    t_itemBean itemBean = BeanFactory.getItemBean(id);
    switch (itemBean.t_type)
    {
      case 6:
        int id1 = itemBean.t_params1;
        this.modelShow.ShowHeroModel(id1, true);
        this.modelShow.SetHeroName(id1);
        break;
      case 7:
        this.modelShow.ShowHeroDefaultModel(itemBean.t_params1, true);
        this.modelShow.SetHeroDefName(itemBean.t_params1);
        break;
    }
  }

  /// <summary>
  /// Closes through onClose first, then lets TodayPopWindowManager close its pop window.
  /// </summary>
  private void closeWindow()
  {
    this.onClose();
    SingletonTemplate<TodayPopWindowManager>.Singleton.closePopWindow();
  }
}
