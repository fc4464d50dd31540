/*
 * Shows mail in two tabs, with one-click deletion of read mail and one-click claiming of
 * attachments. onShow binds the tab index property to initWin, so a tab change rebuilds the list.
 * A mailEvent also rebuilds the current tab and refreshes the unread dots. The dots are refreshed
 * on show, on mainTagIsRead, and after each mailEvent.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class WindowMailSystem : BaseUIWindow
{
    Button mBtnClose;
    UGUITabGroup mCom_MainTag;
    SampleContainer mContainerVertical;
    GameObject mCellMailInfo;
    Button mBtnDelete;
    Button mBtnGetItem;
    /// <summary>
    /// The selected tab. getMailListByIndex maps 0 to mail type 1 and 1 to mail type 0.
    /// </summary>
    XProperty<int> index;

    Image imgFriendRead;
    Image imgSystemRead;


    protected override void cacheComponents()
    {
        base.cacheComponents();
        index = new XProperty<int>(0);
        mBtnClose = getComponent<Button>("btnClose");
        mCom_MainTag = getComponent<UGUITabGroup>("com_MainTag");
        mContainerVertical = getComponent<SampleContainer>("ContainerVertical");
        mCellMailInfo = getGameobject("cellMailInfo");
        mBtnDelete = getComponent<Button>("btnDelete");
        mBtnGetItem = getComponent<Button>("btnGetItem");
        imgFriendRead = getComponent<Image>("imgFriend");
        imgSystemRead = getComponent<Image>("imgSystem");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mCom_MainTag = null;
        mContainerVertical = null;
        mCellMailInfo = null;
        mBtnDelete = null;
        mBtnGetItem = null;
        imgFriendRead = null;
        imgSystemRead = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnDelete, onBtnDeleteClick);
        addButtonListener(mBtnGetItem, onBtnGetItemClick);
        mCom_MainTag.OnSelected(setIndex);
        GED.Singleton.ED.addListener(GEDEventType.mailEvent, GEDWindowData);
        GED.Singleton.ED.addListener(GEDEventType.mainTagIsRead, setMailTagIsRead);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(GEDEventType.mailEvent, GEDWindowData);
        GED.Singleton.ED.removeListener(GEDEventType.mainTagIsRead, setMailTagIsRead);
    }

    void setMailTagIsRead(BaseEvent e)
    {
        // Each tab's dot is active only while that tab's list has unread mail.
        imgFriendRead.gameObject.SetActive(MailService.Singleton.getFriendMailListHasUnread());
        imgSystemRead.gameObject.SetActive(MailService.Singleton.getSystemMailListHasUnread());
    }

    /// <summary>
    /// 删除已读邮件
    /// </summary>
    void onBtnDeleteClick()
    {
        List<long> list = MailService.Singleton.getReadMail();

        // An empty list shows a tip for 2 seconds and sends nothing. Otherwise every read mail id
        // goes out in a single request.
        if(list.Count == 0)
        {
            PublicWindowManager.Singleton.openTipWindow("没有可以删除的邮件!", 2f);
            return;
        }

        MailService.Singleton.reqOneClickDeleteMail(list);
    }

    /// <summary>
    /// 领取附件
    /// </summary>
    void onBtnGetItemClick()
    {
        List<long> list = MailService.Singleton.getItemMail();
        // Same rule as deletion: with no mail to claim, a 2-second tip is shown. Otherwise all ids
        // from getItemMail are sent in one request.
        if (list.Count == 0)
        {
            PublicWindowManager.Singleton.openTipWindow("没有可以领取附件的邮件!", 2f);
            return;
        }

        MailService.Singleton.reqOneClickReceiveMailAttach(list);
    }

    protected override void onShow()
    {
        base.onShow();
        bindProperty(index, initWin);
        setMailTagIsRead(null);
    }

    void GEDWindowData(BaseEvent e)
    {
        // Rebuilds the list for the tab already selected instead of resetting the tab.
        initWin(index.getProperty());
        setMailTagIsRead(null);
    }

    /// <summary>
    /// initWin
    /// </summary>
    void initWin(int index)
    {
        List<MailInfo> mails = getMailListByIndex(index);

        List<SampleCell> listCell = new List<SampleCell>();
        foreach (MailInfo info in mails)
        {
            // Each mail gets a new row cell from the template, and the template is hidden after
            // the loop.
            SampleCell skinCell = SampleCell.create<CellMaillData>(mCellMailInfo, this, null, info);
            listCell.Add(skinCell);
        }

        mCellMailInfo.SetActive(false);
        mContainerVertical.setDatas(listCell);
        mContainerVertical.display();
    }

    List<MailInfo> getMailListByIndex(int index)
    {
        switch (index)
        {
            case 0:
                return MailService.Singleton.getMailListByType(1);
            case 1:
                return MailService.Singleton.getMailListByType(0);
        }
        // Any other index falls back to mail type 1, the same as tab 0.
        return MailService.Singleton.getMailListByType(1);
    }

    void setIndex(int i)
    {
        index.setProperty(i);
    }
}
