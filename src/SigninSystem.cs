/*
 * Holds the client-side sign-in state read by the sign-in windows and cells: the monthly sign
 * list, the current month and day, the ids of boxes already claimed this month, and the new-player
 * list. Its queries scan these lists on each call, joining SignInfo ids with config rows through
 * BeanFactory to find today's entry. No method here fills signList, curMonth or curDay, so the
 * queries assume they are already set.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Data.Containers;
using Message;

public class SigninSystem : SingletonTemplate<SigninSystem>
{
    public List<SignInfo> signList;
    public int curMonth;
    public int curDay;
    public List<int> curMonthAward;
    public List<NewPlayerSignInfo> newuserSignList;


    /// <summary>
    /// All lists start empty, so counts start at 0 and the searches return false or 0.
    /// </summary>
    public SigninSystem()
  {
    this.signList = new List<SignInfo>();
    this.curMonthAward = new List<int>();
    this.newuserSignList = new List<NewPlayerSignInfo>();
  }

  public int getSignedDayNum()
  {
    int num = 0;
    foreach (SignInfo signInfo in this.signList)
    {
      if (signInfo.state == 1)
        ++num;
    }
    return num;
  }

  public float getDailySignRate()
  {
    // Divides by a fixed 25, not by signList.Count, so 10 signed entries give 0.4 and more than 25
    // give a value above 1.
    float num = (float) this.getSignedDayNum() / 25f;
    return num;
  }

  public void addPopWindow()
  {
    foreach (SignInfo signInfo in this.signList)
    {
      t_signinBean signBean = BeanFactory.getSignBean(signInfo.id);
      // Stops at the first entry whose config day equals curDay. The pop window is queued only if
      // that entry's state is 0.
      if (signBean.t_day == this.curDay)
      {
        if (signInfo.state == 0)
          TodayPopWindowManager.Singleton.addPopWindow("WindowSigninToday");
        break;
      }
    }
  }

  public bool todayIsSigned()
  {
    foreach (SignInfo signInfo in this.signList)
    {
      t_signinBean signBean = BeanFactory.getSignBean(signInfo.id);
      if (signBean.t_day == this.curDay)
      {
        if (signInfo.state == 1)
          return true;
        else
          return false;
      }
    }
    return false;
  }

  public bool getSignListIsCanRepairSign()
  {
    foreach (SignInfo signInfo in this.signList)
    {
      if (signInfo.state == 2)
        return true;
    }
    return false;
  }

  public List<t_signinboxBean> getThisMonthBox()
  {
    List<t_signinboxBean> tSignInBoxBeanList = new List<t_signinboxBean>();
    foreach (t_signinboxBean signinboxBean in GameDataManager.Instance.t_signinboxContainer.getList())
    {
      if (signinboxBean.t_month == this.curMonth)
        tSignInBoxBeanList.Add(signinboxBean);
    }
    tSignInBoxBeanList.Sort(new Comparison<t_signinboxBean>(this.sortDailySigninBox));
    return tSignInBoxBeanList;
  }

  public t_signinboxBean getMaxDailySigninAward()
  {
    List<t_signinboxBean> thisMonthBox = this.getThisMonthBox();
    // Needs at least one box for curMonth. The list is sorted by t_day, so the last element is the
    // box with the highest day threshold.
    return thisMonthBox[thisMonthBox.Count - 1];
  }

  private int sortDailySigninBox(t_signinboxBean bean1, t_signinboxBean bean2)
  {
    if (bean1.t_day < bean2.t_day)
      return -1;
    else if (bean1.t_day == bean2.t_day)
      return 0;
    else
      return 1;
  }

  public bool MaxDailySigninAwardIsGet()
  {
    int tId = this.getMaxDailySigninAward().t_id;
    if (this.curMonthAward.Contains(tId))
      return true;
    else
      return false;
  }

  public bool getTodaySigninIsHaveCanGetBox()
  {
    List<t_signinboxBean> thisMonthBox = this.getThisMonthBox();
    int signedDayNum = this.getSignedDayNum();
    bool flag = false;
    foreach (t_signinboxBean signinboxBean in thisMonthBox)
    {
      // Returns true as soon as one box has its day threshold reached and is not in curMonthAward,
      // for example 8 signed days and an unclaimed 7-day box.
      if (signedDayNum >= signinboxBean.t_day && !this.curMonthAward.Contains(signinboxBean.t_id))
      {
        flag = true;
        break;
      }
    }
    return flag;
  }

  public int getNewuserSigninLastState()
  {
    foreach (NewPlayerSignInfo newPlayerSignInfo in this.newuserSignList)
    {
      // Id 7 is treated as the last new-player day; with no such entry the result is 0.
      if (newPlayerSignInfo.id == 7)
        return newPlayerSignInfo.state;
    }
    return 0;
  }

  public void addNewuserSigninPopWindow(int curDay)
  {
    foreach (NewPlayerSignInfo newPlayerSignInfo in this.newuserSignList)
    {
      if (newPlayerSignInfo.id == curDay)
      {
        if (newPlayerSignInfo.state != 2)
          TodayPopWindowManager.Singleton.addPopWindow("WindowNewUserSignin");
        break;
      }
    }
  }

  public void changeSignState(int id)
  {
    foreach (NewPlayerSignInfo newPlayerSignInfo in this.newuserSignList)
    {
      if (newPlayerSignInfo.id == id)
      {
        // Sets the matching entry to state 2; if ids repeat, only the first match changes.
        newPlayerSignInfo.state = 2;
        break;
      }
    }
  }

  public bool getNewsignIsHaveCanGet()
  {
    foreach (NewPlayerSignInfo newPlayerSignInfo in this.newuserSignList)
    {
      if (newPlayerSignInfo.state == 1)
        return true;
    }
    return false;
  }
}
