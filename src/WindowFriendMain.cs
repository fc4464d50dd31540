/*
 * Shows two friend lists as tabs, with a search box that filters the current tab. Two properties
 * work together: tempIndex remembers the selected tab, while mainIndex drives what is displayed
 * because onShow binds it to disPlayList. A search stores its matches in inputList and sets
 * mainIndex to the sentinel 10000; clearing the search restores tempIndex. Service events redraw
 * the list and update the request red dot.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using System;
using Message;


public class WindowFriendMain : BaseUIWindow
{
    UGUITabGroup mCom_MainTag;
    SampleContainer mContainerVertical;
    GameObject mCellFriendData;
    InputField mCom_inputChack;
    Button mBtnOpenReqList;
    GameObject mReqTip;
    Button mBtnFindFriend;
    Button mBtnInvite;

    /// <summary>
    /// Bound to disPlayList. Values 1 and 2 pick a service list, 10000 picks inputList, and any
    /// other value only hides the cell template.
    /// </summary>
    XProperty<int> mainIndex;
    /// <summary>
    /// The last selected tab, kept separate from mainIndex so that search mode can return to it.
    /// </summary>
    XProperty<int> tempIndex;

    /// <summary>
    /// Search matches. The list is reused and cleared on every input change.
    /// </summary>
    List<PlayerForFriendInfo> inputList;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mainIndex = new XProperty<int>(1);
        tempIndex = new XProperty<int>(1);

        mCom_MainTag = getComponent<UGUITabGroup>("com_MainTag");
        mCom_MainTag.OnSelected(setIndex);
        mContainerVertical = getComponent<SampleContainer>("ContainerVertical");
        mCellFriendData = getGameobject("cellFriendData");
        mCom_inputChack = getComponent<InputField>("com_inputChack");
        mBtnOpenReqList = getComponent<Button>("btnOpenReqList");
        mReqTip = getGameobject("imgTip");
        mBtnFindFriend = getComponent<Button>("btnFindFriend");
        mBtnInvite = getComponent<Button>("btnInvite");

        inputList = new List<PlayerForFriendInfo>();

    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mCom_MainTag = null;
        mCellFriendData = null;
        mContainerVertical = null;
        mCom_inputChack = null;
        mBtnOpenReqList = null;
        mReqTip = null;
        mBtnFindFriend = null;
        mBtnInvite = null;

        mainIndex = null;
        tempIndex = null;
        inputList.Clear();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnOpenReqList, onBtnOpenReqListClick);
        addButtonListener(mBtnFindFriend, onBtnFindFriendClick);
        addButtonListener(mBtnInvite, onBtnInvite);

        addInputValueChanageListener(mCom_inputChack, onInpuChange);

        GED.Singleton.ED.addListener(GEDEventType.reqFriendListSuccess, refreshFriend);
        GED.Singleton.ED.addListener(GEDEventType.reqBlackListSuccess, refreshHidden);
        GED.Singleton.ED.addListener(GEDEventType.reqFriendReqListSuccess, setRedTip);
        GED.Singleton.ED.addListener(GEDEventType.reqRefreshPlayListInfo, setPlayerState);

    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(GEDEventType.reqFriendListSuccess, refreshFriend);
        GED.Singleton.ED.removeListener(GEDEventType.reqBlackListSuccess, refreshHidden);
        GED.Singleton.ED.removeListener(GEDEventType.reqFriendReqListSuccess, setRedTip);
        GED.Singleton.ED.removeListener(GEDEventType.reqRefreshPlayListInfo, setPlayerState);
    }


    void setPlayerState(BaseEvent e)
    {
        // Redraws whatever mainIndex currently selects, including search results.
        disPlayList(mainIndex.getProperty());
    }

    void setIndex(int index)
    {
        // Tab selection sets both indices. If the search box still has text, the list switches to
        // the tab's full list until the next input change.
        mainIndex.setProperty(index);
        tempIndex.setProperty(index);
    }

    void setRedTip(BaseEvent  e)
    {
        mReqTip.SetActive(FriendService.Singleton.reqAddList.Count > 0);
    }

    void refreshFriend(BaseEvent e)
    {
        // Acts only while mainIndex is 1 (the friend-list event pairs with index 1). Search
        // results at 10000 and tab 2 are left alone.
        if (mainIndex.getProperty() != 1)
            return;
        mainIndex.setProperty(1);
    }

    void refreshHidden(BaseEvent e)
    {
        if (mainIndex.getProperty() != 2)
            return;
        mainIndex.setProperty(2);
    }

    void onBtnOpenReqListClick()
    {
        if (WindowManager.Singleton.isWindowOpen("WindowFriendReqAddList"))
            return;
        WindowManager.Singleton.open("WindowFriendReqAddList");
    }

    void onBtnFindFriendClick()
    {
        // Opens in the Web layer with a centered layout and, unlike the other windows opened here,
        // has no already-open check.
        WindowManager.Singleton.open("WindowFindFriend", null, UILayout.Center, UILayer.Web);
    }

    void onBtnInvite()
    {
        if (WindowManager.Singleton.isWindowOpen("WindowFriendInvite"))
            return;
        WindowManager.Singleton.open("WindowFriendInvite");
    }

    void onInpuChange(string str)
    {
        inputList.Clear();
        // Matching is a case-sensitive substring test on the roleId digits or the name, within the
        // tab stored in tempIndex. For example, "12" matches roleId 3120.
        if(!str.isNullOrEmpty())
        {
            List<PlayerForFriendInfo> player = getDataList(tempIndex.getProperty());

            foreach (PlayerForFriendInfo info in player)
            {
                if (info.roleId.ToString().Contains(str) || info.name.Contains(str))
                {
                    inputList.Add(info);
                }
            }

            // Search-mode sentinel, which getDataList maps to inputList.
            mainIndex.setProperty(10000);
        }
        else
        {
            mainIndex.setProperty(tempIndex.getProperty());
        }
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        // Binding mainIndex means each setProperty call goes to disPlayList.
        bindProperty(mainIndex, disPlayList);
        setRedTip(null);
    }

    void disPlayList(int index)
    {
        List<PlayerForFriendInfo> player = getDataList(index);

        // An unknown index yields null and only hides the template, leaving the container's
        // previous rows in place.
        if (player == null)
        {
            mCellFriendData.SetActive(false);
            return;
        }

        List<SampleCell> friendCell = new List<SampleCell>();
        foreach (PlayerForFriendInfo info in player)
        {
            // Each entry gets a new cell created from the template with the player info as its
            // data. The template is hidden afterwards.
            SampleCell cell = SampleCell.create<CellFriendData>(mCellFriendData, this, null, info);
            friendCell.Add(cell);
        }

        mContainerVertical.setDatas(friendCell);
        mContainerVertical.display();
        mCellFriendData.SetActive(false);

    }

    /// <summary>
    /// 获取需要显示的好友列表
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    List<PlayerForFriendInfo> getDataList(int index)
    {
        // Index 1 pairs with the friend-list event and index 2 with the black-list event. Both
        // call getListSortByOnline, with 0 and 1 respectively.
        switch (index)
        {
            case 1:
                return FriendService.Singleton.getListSortByOnline(0);
            case 2:
                return FriendService.Singleton.getListSortByOnline(1);
            case 10000:
                return inputList;
        }
        return null;
    }

}
