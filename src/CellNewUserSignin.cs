/*
 * Shows one day of the new-player sign-in reward with its claim button. WindowNewUserSignin builds
 * one cell per NewPlayerSignInfo except id 7. onShow keeps that info, initCell draws the reward
 * from its config row, and setBtnState maps the state onto the button's label, sprite, shadow
 * colour and enabled flag. The claim button sends a request to SignInService, and the icon button
 * opens an item explanation for the stored itemId.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;
public class CellNewUserSignin : SampleUICell
{

    private Image mImgItemBg;
    private Image mImgItemIcon;
    private Text mTxtNum;
    private Button mBtnGet;
    private Text mTxtBtn;
    private Image imgBtn;
    private Shadow shadow;
    private Button btnIcon;
    private Image objGetSucAnim;
    private Animator anmi;
    /// <summary>
    /// Item id of the reward, set only when the reward is an item; onBtnIcon passes it to the
    /// explanation window.
    /// </summary>
    private int itemId;

    /// <summary>
    /// Set from the first data item in onShow and read by initCell, setBtnState, the claim handler
    /// and updataCell.
    /// </summary>
    private NewPlayerSignInfo info;

  protected override void addListeners()
  {
        base.addListeners();
        this.initComponents();
        this.addButtonListener(this.mBtnGet, () => this.onBtnGetClick(), true);
        this.addButtonListener(this.btnIcon, () => this.onBtnIcon(), true);
  }

    /// <summary>
    /// Refresh hook taking an event whose Data is a sign-in id. It ignores ids belonging to other
    /// cells, then redraws the button and turns the Animator on.
    /// </summary>
    private void updataCell(BaseEvent e)
    {
        int id = (int) e.Data;
        if (id != this.info.id)
            return ;
        setBtnState();
        anmi.enabled = true;
    }

    private void initComponents()
    {
        this.mImgItemBg = this.getComponent<Image>(0);
        this.mImgItemIcon = this.getComponent<Image>(1);
        this.btnIcon = getComponent<Button>(1);
        this.mTxtNum = this.getComponent<Text>(2);
        this.mBtnGet = this.getComponent<Button>(3);
        this.mTxtBtn = getComponent<Text>(4);
        imgBtn = getComponent<Image>(3);

        shadow = getComponent<Shadow>(4);
        objGetSucAnim=getComponent<Image>(5);
        anmi=getComponent<Animator>(5);
    }

    private void onBtnGetClick()
    {
        // Only a canGet state sends the request; clicks in any other state do nothing here.
        if (info.state==(int)ENewuserSigninState.canGet)
            SingletonTemplate<SignInService>.Singleton.reqGetNewPlayerReward(info.id);
    }

    private void onBtnIcon()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openItemExlpain(PublicSkillItemExplain.Item, itemId, this.btnIcon.gameObject);
    }


  protected override void removeListeners()
  {
        base.removeListeners();
  }

  protected override void onShow()
  {
    base.onShow();
    if (this.mDatas != null && this.mDatas[0] is NewPlayerSignInfo)
      this.info = (NewPlayerSignInfo) this.mDatas[0];
    this.initCell();
  }

  private void initCell()
  {
    t_newuersigninBean newuserSigninBean = BeanFactory.getNewuserSigninBean(info.id);
    // Money rewards show a plain amount. Item rewards split t_award_item on '_' into id and count,
    // so 2001_3 shows item 2001's icon and background with the text 3.
    if (newuserSigninBean.t_award_money != 0)
    {
        MoneyType moneyType = (MoneyType)newuserSigninBean.t_award_money_type;
        Res.Singleton.SetImageSprite(this.mImgItemIcon, PlayerInfo.Singleton.getMoneyImgNameByType(moneyType));
        this.setText(this.mTxtNum, newuserSigninBean.t_award_money.ToString());
    }
    else
    {
      string[] strArray = newuserSigninBean.t_award_item.split('_');
      this.itemId = int.Parse(strArray[0]);
      string s = strArray[1];
      t_itemBean itemBean = BeanFactory.getItemBean(itemId);
      Res.Singleton.SetImageSprite(this.mImgItemIcon, itemBean.t_icon);
      Res.Singleton.SetImageSprite(this.mImgItemBg, itemBean.t_bg_icon);
      this.setText(this.mTxtNum, s);
    }
    setBtnState();
  }

  private void setBtnState()
  {
    // Each state block overwrites the label, sprite, enabled flag and shadow colour. A state
    // matching none of the three leaves those unchanged and passes an empty sprite name.
    string spriteName = string.Empty;
    if (info.state==(int)ENewuserSigninState.unGet)
    {
      setText(this.mTxtBtn, getDayString(info.id) );
            this.mBtnGet.enabled = false;
            spriteName = "atlas_sign;xsqd_anniu";
            this.shadow.effectColor = new Color(0.254901975f, 0.4313726f, 0.235294119f);
    }

    if (info.state==(int)ENewuserSigninState.canGet)
    {
      this.setText(this.mTxtBtn, "<color=#b10000>领取</color>");
      spriteName = "atlas_sign;bb_anniu05";
            this.mBtnGet.enabled = true;
            this.shadow.effectColor = new Color(0.694117665f, 0.0f, 0.0f);
    }

    if (info.state == (int)ENewuserSigninState.Get)
    {
      this.setText(this.mTxtBtn, "<color=#585858>已领取</color>");
      spriteName = "atlas_sign;xsqd_anniu02";
      this.mBtnGet.enabled = false;
      this.shadow.effectColor = new Color(0.345098f, 0.345098f, 0.345098f);

    }
    // The success image is enabled only in the Get state and disabled in every other state.
    this.objGetSucAnim.enabled = info.state == (int)ENewuserSigninState.Get;
    Res.Singleton.SetImageSprite(this.imgBtn, spriteName);
  }

  /// <summary>
  /// Maps ids 1 through 7 to fixed day labels and any other id to a default label; it is called
  /// only for the unGet state.
  /// </summary>
  private string getDayString(int id)
  {
    switch (id)
    {
      case 1:
            return "<color=#0c5603>第一天</color>";
        case 2:
            return "<color=#0c5603>第二天</color>";
        case 3:
            return "<color=#0c5603>第三天</color>";
        case 4:
            return "<color=#0c5603>第四天</color>";
        case 5:
            return "<color=#0c5603>第五天</color>";
        case 6:
            return "<color=#0c5603>第六天</color>";
        case 7:
            return "<color=#0c5603>第七天</color>";
        default:
            return "<color=#0c5603>未领取</color>";
    }
  }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgItemBg = null;
        mImgItemIcon = null;
        mTxtNum = null;
        mBtnGet = null;
        mTxtBtn = null;
        imgBtn = null;
        info = null;
        shadow = null;
        btnIcon = null;
        objGetSucAnim = null;
        anmi = null;
    }
}
