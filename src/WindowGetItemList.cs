/*
 * Holds a cell that renders one received item, a data holder for an invite prompt, and the invite
 * window itself. The cell takes a ResBagAddItemShow.ShowItem from its first data slot and picks
 * icon and name sources by the item's type code. WindowFightInvite takes an InviteOrDeleteData as
 * its parameter and fills the texts and head from it. Its answer buttons run the matching callback
 * before closing. When event 101072 brings a different role, it swaps to the new data.
 */
using Message;
using UnityEngine.UI;

public class CellItemInGiftList : SampleUICell
{
    Image mImgItemBg;
    Image mImgItemIcon;
    Text mTxtNum;
    Text mTxtName;

    protected override void addListeners()
    {
        base.addListeners();
        // Components are looked up here rather than in a cache step; initCell depends on these
        // fields being set.
        initComponents();
    }

    void initComponents()
    {
        mImgItemBg = getComponent<Image>(0);
        mImgItemIcon = getComponent<Image>(1);
        mTxtNum = getComponent<Text>(2);
        mTxtName = getComponent<Text>(3);
    }

    protected override void onShow()
    {
        base.onShow();
        // Only the first data slot is used; anything that is not a ShowItem leaves the cell as it
        // was.
        if (mDatas != null && mDatas[0] is ResBagAddItemShow.ShowItem)
            initCell(mDatas[0] as ResBagAddItemShow.ShowItem);
    }

    void initCell(ResBagAddItemShow.ShowItem info)
    {
        // type selects the table for modelId: 0 item, 1 experience, 2 currency, 3 hero, 4 skin, 5
        // decoration, 6 bomb, 7 wing, 8 rune. An unknown type changes no image or name.
        switch (info.type)
        {
            case 0:
                Data.Beans.t_itemBean bean = BeanFactory.getItemBean(info.modelId);
                // A missing item bean logs and returns before the count is written, so mTxtNum
                // keeps its old text.
                if (bean == null)
                {
                    UnityEngine.Debug.LogError("道具id为空:" + info.modelId);
                    return;
                }
                Res.Singleton.SetImageSprite(mImgItemBg, bean.t_bg_icon);
                Res.Singleton.SetImageSprite(mImgItemIcon, bean.t_icon);
                setText(mTxtName, bean.t_name);
                break;

            case 1:
                Res.Singleton.SetImageSprite(mImgItemIcon, "atlas_public;exp");
                setText(mTxtName, "EXP");
                break;

            case 2:
                // For currency, modelId is the MoneyType value, so both the sprite name and the
                // display name come from PlayerInfo.
                Res.Singleton.SetImageSprite(mImgItemIcon, PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType)info.modelId));
                setText(mTxtName, PlayerInfo.Singleton.getMoneyStringNameByType((MoneyType)info.modelId));
                break;

            case 3:
                Data.Beans.t_heroBean heroBean = BeanFactory.getHeroBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, heroBean.t_avatar);
                setText(mTxtName, heroBean.t_name);
                break;

            case 4:
                Data.Beans.t_skinBean skinBean = BeanFactory.getSkinBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, skinBean.t_avatar);
                setText(mTxtName, skinBean.t_name);
                break;

            case 5:
                Data.Beans.t_decorateBean decorateBean = BeanFactory.getDecorateBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, decorateBean.t_icon);
                setText(mTxtName, decorateBean.t_name);
                break;

            case 6:
                Data.Beans.t_bombBean bomeBean = BeanFactory.getBombBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, bomeBean.t_icon);
                setText(mTxtName, bomeBean.name);
                break;

            case 7:
                Data.Beans.t_wingBean wingBean = BeanFactory.getWingBean(info.modelId);
                Res.Singleton.SetImageSprite(mImgItemIcon, wingBean.t_icon);
                setText(mTxtName, wingBean.t_name);
                break;

            case 8:
                Data.Beans.t_runeBean runeBean = BeanFactory.getRuneBean(info.modelId);
                // Runes and plain items (type 0) are the only types that replace the background
                // sprite; the others keep whatever it showed before.
                Res.Singleton.SetImageSprite(mImgItemIcon, runeBean.t_icon1);
                Res.Singleton.SetImageSprite(mImgItemBg, runeBean.t_icon2);
                setText(mTxtName, runeBean.t_name);
                break;

            default:
                break;
        }
        // Runs for every type that reaches here, including the default case, so the count is shown
        // except when an item bean is missing.
        setText(mTxtNum, info.count.ToString());

    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgItemBg = null;
        mImgItemIcon = null;
        mTxtNum = null;
        mTxtName = null;
    }
}

/// <summary>
/// Carries what the invite window shows plus the two callbacks its buttons run; roleId also
/// identifies the invite when a refresh event arrives.
/// </summary>
public class InviteOrDeleteData
{
    public long roleId;
    public string name;
    public int headIcon;
    public string userHead;
    public int headType;
    public int level;
    public string title;
    public string content;
    public System.Action yesCallBack;
    public System.Action noCallBack;
    public InviteOrDeleteData(long roleId,string name, int headIcon, string userHead,int headTpe, int level, string title, string content, System.Action yesCallBack, System.Action noCallBack)
    {
        this.roleId = roleId;
        this.name = name;
        this.level = level;
        this.headIcon = headIcon;
        this.userHead = userHead;
        this.headType = headTpe;
        this.title = title;
        this.content = content;
        this.yesCallBack = yesCallBack;
        this.noCallBack = noCallBack;
    }
}

public class WindowFightInvite : BaseUIWindow
{
    Button mBtnClose;
    Image mImgHead;
    Text mTxtName;

    Text mTxtLevel;
    Text mTxtContent;
    Button mBtnNo;
    Button mBtnYes;
    Text txtTitle;
    InviteOrDeleteData data;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>("btnClose");
        mImgHead = getComponent<Image>("imgHead");
        mTxtName = getComponent<Text>("txtName");

        mTxtLevel = getComponent<Text>("txtLevel");
        mTxtContent = getComponent<Text>("txtContent");
        mBtnNo = getComponent<Button>("btnNo");
        mBtnYes = getComponent<Button>("btnYes");
        txtTitle = getComponent<Text>("txtTitle");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mImgHead = null;
        mTxtName = null;

        mTxtLevel = null;
        mTxtContent = null;
        mBtnNo = null;
        mBtnYes = null;
        txtTitle = null;
        data = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose, true);
        // Event 101072 can replace the shown invite while the window is open; removeListeners
        // detaches it again.
        GED.Singleton.ED.addListener(101072, refreshData);
    }
    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(101072, refreshData);
    }

    /// <summary>
    /// Both answer buttons invoke the matching callback from data and then close; the close button
    /// closes without calling either.
    /// </summary>
    void onBtnNoClick()
    {
        this.data.noCallBack();
        onClose();
    }

    void onBtnYesClick()
    {
        this.data.yesCallBack();
        onClose();
    }


    protected override void onShow()
    {
        base.onShow();
        // When the parameter is not an InviteOrDeleteData, data keeps its previous value and that
        // is what gets displayed.
        if (mWinParam != null && mWinParam is InviteOrDeleteData)
        {
            data = mWinParam as InviteOrDeleteData;
        }
        disPlay(data);
    }

    void disPlay(InviteOrDeleteData data)
    {
        setText(txtTitle, data.title);
        setText(mTxtContent, data.content);
        // For example, level 12 shows as "LV.12".
        setText(mTxtLevel, string.Format("LV.{0}", data.level));
        Res.Singleton.setFriendHead(mImgHead, data.roleId, data.headIcon, data.userHead, data.headType);
        setText(mTxtName, data.name);

        addButtonListener(mBtnNo, onBtnNoClick, true);
        addButtonListener(mBtnYes, onBtnYesClick, true);
    }

    void refreshData(BaseEvent e)
    {
        if (e == null)
            return;
        if (e.Data is InviteOrDeleteData)
        {
            InviteOrDeleteData reData = e.Data as InviteOrDeleteData;
            // An event for the role already shown is ignored. A different role replaces data and
            // redraws, so later button clicks use the new callbacks.
            if (reData.roleId == this.data.roleId)
            {
                return;
            }
            else
            {
                this.data = reData;
                disPlay(reData);
            }
        }
    }

    public override void onClose()
    {
        base.onClose();
    }
}
