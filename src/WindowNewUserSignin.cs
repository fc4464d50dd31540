/*
 * Shows the new-player sign-in window: a grid of cells for every entry except id 7, plus a
 * separate model preview and claim button for the id-7 reward. onShow builds the grid and the
 * preview. Event 101064, whose Data is a sign-in id, rebuilds the grid and, for id 7, shows the
 * success object. Closing the window also tells TodayPopWindowManager to close its pop window.
 */
using Data.Beans;
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowNewUserSignin : BaseUIWindow
{
    private SampleContainer mContainerGridVertical;
    private GameObject mCellNewUserSignin;
    private UIModelPreview uiModelPreview;
    private Text mTxtTitle;
    private Button mBtnGetLastDay;
    private GameObject objShowGetSuc;

  protected override void cacheComponents()
  {
    base.cacheComponents();
    this.mContainerGridVertical = this.getComponent<SampleContainer>(0);
    this.mCellNewUserSignin = this.getGameobject(1);
    // The preview widget is wrapped in a UIModelPreview that initLastAward drives.
    UIInterface insModelPreview = this.getComponent<UIInterface>(2);
    this.uiModelPreview = new UIModelPreview(insModelPreview);
    this.mTxtTitle = this.getComponent<Text>(3);
    this.mBtnGetLastDay = this.getComponent<Button>(4);
        this.objShowGetSuc = getGameobject(5);
  }

  protected override void clearComponents()
  {
    base.clearComponents();
    this.mContainerGridVertical = null;
    this.mCellNewUserSignin = null;
    this.uiModelPreview = null;
    this.mTxtTitle = null;
    this.mBtnGetLastDay = null;
        objShowGetSuc = null;
  }

  protected override void addListeners()
  {
    base.addListeners();
    this.addButtonListener(this.mBtnGetLastDay, () => this.onBtnGetLastDayClick(), true);
    // Two handlers share event 101064: one rebuilds the grid and button state, and the other shows
    // the success display for id 7.
    SingletonTemplate<GED>.Singleton.ED.addListener(101064, new Action<BaseEvent>(this.showGetSucAnmin));
    SingletonTemplate<GED>.Singleton.ED.addListener(101064, new Action<BaseEvent>(this.initWindow));
  }

  protected override void removeListeners()
  {
    base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101064, new Action<BaseEvent>(this.showGetSucAnmin));
    SingletonTemplate<GED>.Singleton.ED.removeListener(101064, new Action<BaseEvent>(this.initWindow));
  }

  private void onBtnGetLastDayClick()
  {
    // Only the canGet state of id 7 sends the request; any other state shows a tip.
    if (SingletonTemplate<SigninSystem>.Singleton.getNewuserSigninLastState()==(int)ENewuserSigninState.canGet)
    {
      SingletonTemplate<SignInService>.Singleton.reqGetNewPlayerReward(7);
    }
    else
    {
      SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("玩家没有达到领取条件");
    }
  }

  protected override void onShow()
  {
    base.onShow();
    this.initWindow(null);
    initLastAward();
  }

  /// <summary>
  /// Recreates every cell from newuserSignList on each call, so states changed in SigninSystem
  /// appear after the event. Id 7 is left out because the window's own preview and button handle
  /// it.
  /// </summary>
  private void initWindow(BaseEvent e = null)
  {
    List<NewPlayerSignInfo> newuserSignList = SingletonTemplate<SigninSystem>.Singleton.newuserSignList;
    List<SampleCell> userData = new List<SampleCell>();
    foreach (NewPlayerSignInfo info in newuserSignList)
    {
      if (info.id == 7)
        continue;
      SampleCell @base = SampleCell.create<CellNewUserSignin>(this.mCellNewUserSignin, this, new Vector2?(), info);
      userData.Add(@base);
    }
    this.mCellNewUserSignin.SetActive(false);
    this.mContainerGridVertical.setDatas(userData);
    this.mContainerGridVertical.display();

        setLastAwardState(null);
  }

  private void initLastAward()
  {
    t_newuersigninBean newuserSigninBean = BeanFactory.getNewuserSigninBean(7);
    // t_award_item is split on '_' and only the id part is used here.
    string[] strArray = newuserSigninBean.t_award_item.split('_');
    int int_param = int.Parse(strArray[0]);
    t_itemBean itemBean = BeanFactory.getItemBean(int_param);
    // Item type 6 shows a hero model whose name comes from HeroSkinTools.GetSkinHeroId, and type 7
    // shows a default hero model. Other types leave the preview unchanged.
    switch (itemBean.t_type)
    {
      case 6:
        int id1 = itemBean.t_params1;
        this.uiModelPreview.ShowHeroModel(id1, true);
        int skinHeroId = HeroSkinTools.GetSkinHeroId(id1);
        this.uiModelPreview.SetHeroName(skinHeroId);
        break;
      case 7:
        this.uiModelPreview.ShowHeroDefaultModel(itemBean.t_params1, true);
        this.uiModelPreview.SetHeroDefName(itemBean.t_params1);
        break;
    }
  }

  private void setLastAwardState(BaseEvent e)
  {
        // The title shows only while id 7 is unGet and the claim button only while it is canGet,
        // so in every other state both are hidden.
        mTxtTitle.gameObject.SetActive(SingletonTemplate<SigninSystem>.Singleton.getNewuserSigninLastState()==(int)ENewuserSigninState.unGet);
        mBtnGetLastDay.gameObject.SetActive(SingletonTemplate<SigninSystem>.Singleton.getNewuserSigninLastState() == (int)ENewuserSigninState.canGet);
  }

    private void showGetSucAnmin(BaseEvent e)
    {
        int id = (int)e.Data;
        if (id != 7)
            return;
        objShowGetSuc.SetActive(true);
    }

  public override void onClose()
  {
    base.onClose();
    SingletonTemplate<TodayPopWindowManager>.Singleton.closePopWindow();
  }
}
