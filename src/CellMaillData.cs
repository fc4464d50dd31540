/*
 * Renders one mail row in a list and opens its detail window when tapped. onShow takes a MailInfo
 * from the first data slot, stores its mailId, and fills in the sender, title, relative time,
 * unread marker and avatar. While its listeners are registered, the row hides its unread marker
 * when a markmailIdIsRead event carries its own mailId.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;

public class CellMaillData : SampleUICell
{
    Image mImgFream;
    Image mImgHead;
    Text mTxtName;
    Text mTxtTitle;
    Text mTxtTime;
    GameObject objRead;
    Button btnCell;
    /// <summary>
    /// Set in initCell. It is used both to match read events and as the argument when opening the
    /// detail window.
    /// </summary>
    long mailId;

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(btnCell, onBtnCell);
        GED.Singleton.ED.addListener(GEDEventType.markmailIdIsRead, ReadMailData);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(GEDEventType.markmailIdIsRead, ReadMailData);
    }

    void ReadMailData(BaseEvent e)
    {
        // The payload goes through Convert.ToInt64, so any numeric type or numeric string equal to
        // mailId hides the marker. A null payload is ignored.
        if (e.Data != null && System.Convert.ToInt64(e.Data) == mailId)
        {
            objRead.SetActive(false);
        }
    }

    void onBtnCell()
    {
        // Taps are ignored while a detail window is already open, so rapid taps do not open a
        // second one.
        if (WindowManager.Singleton.isWindowOpen("WindowSingleMailInfo"))
            return;
        WindowManager.Singleton.open("WindowSingleMailInfo", mailId);
    }

    void initComponents()
    {
        mImgFream = getComponent<Image>(0);
        mImgHead = getComponent<Image>(1);
        mTxtName = getComponent<Text>(2);
        mTxtTitle = getComponent<Text>(3);
        mTxtTime = getComponent<Text>(4);
        objRead = getGameobject(5);
        btnCell = getComponent<Button>(6);
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null && mDatas[0] is MailInfo)
            initCell(mDatas[0] as MailInfo);
    }

    void initCell(MailInfo info)
    {
        mailId = info.mailId;
        setText(mTxtName, info.senderName);
        setText(mTxtTitle, info.mailTitle);
        // receiveTime passes through TimeUtils.MinToDayAgo, and MailService then turns that result
        // into display text.
        setText(mTxtTime, MailService.Singleton.getDayAgoString(TimeUtils.MinToDayAgo(info.receiveTime)));
        objRead.SetActive(!info.isRead);

        //系统邮件
        if(info.mailType == 0)
        {
            // mailType 0 gets a fixed avatar sprite and returns early, so the sender's head data
            // is not used.
            Res.Singleton.SetImageSprite(mImgHead, "atlas_chat;tb-tx_xt");
            return;
        }
        Res.Singleton.setFriendHead(mImgHead, info.senderId, info.headId, info.headUrl, info.headType);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgFream = null;
        mImgHead = null;
        mTxtName = null;
        mTxtTitle = null;
        mTxtTime = null;
        objRead = null;
        btnCell = null;
    }
}
