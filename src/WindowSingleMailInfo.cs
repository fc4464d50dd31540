/*
 * Shows one mail, identified by a long id given as the window parameter, and closes right away
 * when the id is 0. display fetches the mail from the mail service and sends a read request if the
 * mail is unread. It then fills in the type label, title and body, and rebuilds one attachment
 * cell per item from a hidden template. The attachment row and the claim button appear only while
 * attachments remain unclaimed. Event 101060 carrying this mail's id triggers a redraw, and the
 * claim button requests the attachments and then closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;

public class WindowSingleMailInfo:BaseUIWindow
{
    private Text mTxtMailName;
    private Text mTxtTitle;
    private Text mTxtContent;
    private SampleContainer mContainerHorizon;
    private GameObject mCellItem;
    private Button mBtnGet;
    private Button mBtnClose;

    private long mailId;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtMailName = getComponent<Text>(0);
        mTxtTitle = getComponent<Text>(1);
        mTxtContent = getComponent<Text>(2);
        mContainerHorizon = getComponent<SampleContainer>(3);
        mCellItem = getGameobject(4);
        mBtnGet = getComponent<Button>(5);
        mBtnClose = getComponent<Button>(6);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtMailName = null;
        mTxtTitle = null;
        mTxtContent = null; 
        mContainerHorizon = null;
        mCellItem = null;
        mBtnGet = null;
        mBtnClose = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnGet,onBtnGetClick);
        addButtonListener(mBtnClose, onClose);
        
        // This listener is added here and removed in removeListeners, so it stays active only
        // while the window's listeners are attached.
        GED.Singleton.ED.addListener(101060, GEDWindowData);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(101060, GEDWindowData);
    }

    void onBtnGetClick()
    {
        MailService.Singleton.reqReceiveSingleMailAttach(mailId);
        onClose();
    }
	
    private void GEDWindowData(BaseEvent e)
    {
        // The event data is converted to a long before it is compared. Events for other mails are
        // ignored.
        if(e.Data != null && Convert.ToInt64(e.Data) == mailId)
        {
            display();
        }
    }

    protected override void onShow()
    {
        base.onShow();
        if(mWinParam!=null)
        {
            mailId = (long)mWinParam;
        }
        // An id of 0 closes the window before display would look it up.
        if(mailId==0)
        {
            onClose();
            return;
        }
        display();
    }

    void display()
    {
        MailInfo mailInfo = MailService.Singleton.getMailInfoByMailId(mailId);
        if(!mailInfo.isRead)
        {
            MailService.Singleton.reqReadMail(mailId);
        }
        setText(mTxtMailName, getWindowTitle(mailInfo.mailType));
        setText(mTxtTitle, mailInfo.mailTitle);
        setText(mTxtContent, mailInfo.mailContent);
        if (mailInfo.hasAttachment && !mailInfo.isAttachReceived)
        {
            mContainerHorizon.gameObject.SetActive(true);
            mBtnGet.gameObject.SetActive(true);
        }
        else
        {
            mContainerHorizon.gameObject.SetActive(false);
            mBtnGet.gameObject.SetActive(false);
        }
        List<MailItem> itemList = mailInfo.itemList;
        // The template cell is always hidden, and only its copies appear in the container.
        mCellItem.SetActive(false);
        if (itemList.Count == 0)
        {
            return;
        }
        // New cells are created on every display, including redraws triggered by the event, and
        // handed to the container.
        List<SampleCell> listCells = new List<SampleCell>();
        foreach (MailItem item in itemList)
        {
            SampleCell oneCell = SampleCell.create<CellItemInMail>(mCellItem, this, null, item);
            listCells.Add(oneCell);
        }
        mContainerHorizon.setDatas(listCells);
        mContainerHorizon.display();
    }

    /// <summary>
    /// Maps mail types 0 to 3 to their labels. Any unknown type gets the same label as type 0.
    /// </summary>
    private string getWindowTitle(int type)
    {
        switch(type)
        {
            case 0:
                return "系统邮件";
            case 1:
                return "好友邮件";
            case 2:
                return "战队邮件";
            case 3:
                return "对战邮件";
            default:
                return "系统邮件";
        }
    }

}
