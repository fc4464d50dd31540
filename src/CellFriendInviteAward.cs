/*
 * Each instance of this list cell shows one friend-invite reward row: title, reward icon and
 * amount, and a claim button whose sprite and enabled state come from FriendService's claimed
 * list. The claim handler checks a different condition depending on the bean's t_type. Type 1
 * compares the invite count with t_parm; type 2 requires a set introducer and a player level of at
 * least t_parm. When the condition holds and the award is not yet claimed, it sends
 * reqInviteReward. A global UI_SET_GET_FREE_FRINEDINVITE_BUTTON_STATE event whose data equals this
 * row's id switches the button to the claimed sprite and disables it.
 */
using Data.Beans;
using Message;
using EventType = Data.EventType;
using UnityEngine;
using UnityEngine.UI;

public class CellFriendInviteAward : SampleUICell
{
    private Text mTxtTitle;
    private Image mImgIcon;
    private Text mTxtNum;
    private Button mBtnGet;
    private Image imgBtn;
    /// <summary>
    /// Copied from bean.t_id in onShow; event payloads and reward requests are matched against it.
    /// </summary>
    private int id;
    private t_friendinviteBean bean;

    protected override void addListeners()
    {
        base.addListeners();
        initCompents();
        addButtonListener(mBtnGet, onBtnGetClick);
        GED.Singleton.ED.addListener(EventType.UI_SET_GET_FREE_FRINEDINVITE_BUTTON_STATE, setBtnState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(EventType.UI_SET_GET_FREE_FRINEDINVITE_BUTTON_STATE, setBtnState);

    }

    void onBtnGetClick()
    {       
        // Each failed condition shows a tip and returns before any request. The getAwardListIsGet
        // check keeps an already claimed id from being requested again. A t_type other than 1 or 2
        // does nothing.
        if (bean.t_type == 1)
        {
            if(FriendService.Singleton.inviteNum < bean.t_parm)
            {
                PublicWindowManager.Singleton.openTipWindow("条件未达成哦~,请多多邀请玩家哦~", 2);
                return;
            }

            if (FriendService.Singleton.getAwardListIsGet(id) == false)
            {
                FriendService.Singleton.reqInviteReward(id);
            }
        }
        else if(bean.t_type == 2)
        {
            if(FriendService.Singleton.introducerId == 0)
            {
                PublicWindowManager.Singleton.openTipWindow("输入好友推荐码后才能领取奖励", 2);
                return;
            }
            if(PlayerInfo.Singleton.level < bean.t_parm)
            {
                PublicWindowManager.Singleton.openTipWindow("等级还没有达到哦,继续加油~", 2);
                return;
            }

            if (FriendService.Singleton.getAwardListIsGet(id) == false)
            {
                FriendService.Singleton.reqInviteReward(id);
            }
        }
        
    }

    void setBtnState(BaseEvent e)
    {
        if(imgBtn == null)
        {
            return;
        }
        // The payload is unboxed as an int and compared with this row's id, so one broadcast
        // updates only the matching row.
        if (e != null && (int)e.Data == id)
        {
            Res.Singleton.SetImageSprite(imgBtn, "atlas_friends;hytj-an04");
            mBtnGet.enabled = false;
        }

    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null)
        {
            if (mDatas[0] is t_friendinviteBean)
            {
                bean = mDatas[0] as t_friendinviteBean;                
            }
        }
        // Without a bean the cell keeps whatever was drawn before and skips all the display code
        // below.
        if (bean == null)
        {
            return;
        }
        id = bean.t_id;
        setText(mTxtTitle, bean.t_title);


        bool isGet = FriendService.Singleton.getAwardListIsGet(bean.t_id);
        string btnImg = isGet ? "atlas_friends;hytj-an04" : "atlas_friends;hytj-an03";
        Res.Singleton.SetImageSprite(imgBtn, btnImg);
        mBtnGet.enabled = !isGet;

        // A non-zero t_award_money selects a currency reward. Otherwise t_award_item is read as
        // "itemId_count". For example, a value of "1001_5" loads item bean 1001 for the icon and
        // shows "X5".
        if (bean.t_award_money != 0)
        {
            string moneyImg = PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType)bean.t_award_money_type);
            Res.Singleton.SetImageSprite(mImgIcon, moneyImg);
            setText(mTxtNum, string.Format("X{0}", bean.t_award_money));
        }
        else
        {
            string[] temp = bean.t_award_item.split('_');
            int itemId = int.Parse(temp[0]);
            t_itemBean itemBean = BeanFactory.getItemBean(itemId);
            Res.Singleton.SetImageSprite(mImgIcon, itemBean.t_icon);
            setText(mTxtNum, string.Format("X{0}", temp[1]));
        }
    }

    /// <summary>
    /// Slot 3 is read both as the Button and as its Image; the image's sprite shows the claimed
    /// state.
    /// </summary>
    private void initCompents()
    {
        mTxtTitle = getComponent<Text>(0);
        mImgIcon = getComponent<Image>(1);
        mTxtNum = getComponent<Text>(2);
        mBtnGet = getComponent<Button>(3);
        imgBtn = getComponent<Image>(3);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mTxtTitle = null;
        mImgIcon = null;
        mTxtNum = null;
        mBtnGet = null;
        imgBtn = null;
    }
}
