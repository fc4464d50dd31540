/*
 * Each instance of this list cell shows one incoming friend request, with head, name, level and
 * sex, and offers accept, reject and view-profile buttons. Accept and reject first check whether
 * the player is already a friend. If so, the entry is removed from FriendService's reqAddList and
 * a UI_REMOVE_FRIEND_REQ_CELL event is sent with no data instead of a server request. Otherwise
 * reqAccepetFriendOnekey is sent with true for accept or false for reject.
 */
using Message;
using Data;
using Data.Beans;
using System.Collections;
using EventType = Data.EventType;
using UnityEngine;
using UnityEngine.UI;

public class CellFriendReqData : SampleUICell
{
    private GameObject mCellFriendData;
    private Image mImgHead;
    private Text mTxtName;
    private Text mTxtRank;
    private Image mImgRank;
    private Button mBtnYes;
    private Button mBtnNo;
    private Button btnZone;
    private Image imgsex;
    private PlayerForFriendInfo info;

    private void initComponents()
    {
        mCellFriendData = getGameobject(0);
        mImgHead = getComponent<Image>(1);
        mTxtName = getComponent<Text>(2);
        mTxtRank = getComponent<Text>(3);
        mImgRank = getComponent<Image>(4);
        // The rank image is hidden as soon as it is found; the level appears only as text in
        // mTxtRank.
        mImgRank.gameObject.SetActive(false);        
        mBtnYes = getComponent<Button>(6);
        mBtnNo = getComponent<Button>(7);
        btnZone = getComponent<Button>(8);
        imgsex = getComponent<Image>(9);

    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnYes, onBtnYesClick);
        addButtonListener(mBtnNo, onBtnNoClick);
        addButtonListener(btnZone, onBtnZone);
    }

    /// <summary>
    /// If the player is already a friend, the request is stale. It is removed locally and the list
    /// is told to drop the cell, so no accept is sent for someone already on the list.
    /// </summary>
    void onBtnYesClick()
    {
        if (FriendService.Singleton.getPlayerIsMyFriend(info.roleId))
        {
            PublicWindowManager.Singleton.openTipWindow("该玩家已经是你的好友啦", 2);
            FriendService.Singleton.removeFromFriendList(info.roleId, FriendService.Singleton.reqAddList);
            GED.Singleton.ED.dispatchEvent(EventType.UI_REMOVE_FRIEND_REQ_CELL, null);
            return;
        }
        FriendService.Singleton.reqAccepetFriendOnekey(info.roleId, true);
    }

    /// <summary>
    /// Same stale-request handling as accept; only the flag sent to the server differs.
    /// </summary>
    void onBtnNoClick()
    {
        if (FriendService.Singleton.getPlayerIsMyFriend(info.roleId))
        {
            PublicWindowManager.Singleton.openTipWindow("该玩家已经是你的好友啦", 2);
            FriendService.Singleton.removeFromFriendList(info.roleId, FriendService.Singleton.reqAddList);
            GED.Singleton.ED.dispatchEvent(EventType.UI_REMOVE_FRIEND_REQ_CELL, null);
            return;
        }
        FriendService.Singleton.reqAccepetFriendOnekey(info.roleId,false);
    }
    void onBtnZone()
    {
        // Opens the profile window for this player, with the friend main window recorded as the
        // place to return to.
        Hashtable hs = new Hashtable();
        hs.Add(WindowBase.UINAME, WinNames.WindowPersonalInfo);

        Hashtable param = new Hashtable();
        param.Add("roleId", info.roleId);
        param.Add("lastWindow", WinNames.WindowFriendMain);
        hs.Add("param", param);

        GameManager.Singleton.loadSceneWithLoadingParam(Data.Scenes.UISCENE, GameManager.GameState.UIScene, hs);
    }

    protected override void onShow()
    {
        base.onShow();
        // If mDatas[0] is not a PlayerForFriendInfo, info keeps its previous value and initCell
        // redraws that request.
        if (mDatas != null)
        {
            if (mDatas[0] is PlayerForFriendInfo)
            {
                info = mDatas[0] as PlayerForFriendInfo;
            }
        }
        initCell();
    }

    void initCell()
    {
        setText(mTxtName, info.name);
        setText(mTxtRank, string.Format("{0}级", info.level));
        Res.Singleton.SetImageSprite(imgsex, PlayerInfo.Singleton.getSexImgName(info.sex));        
        // headType 0 takes the head sprite from the configured head bean looked up by headIcon.
        // Any other type goes through setOtherPlayerHead with the role's head data.
        if (info.headType == 0)
        {
            t_head_portraitBean headBean = BeanFactory.getHeadBean(info.headIcon);
            Res.Singleton.SetImageSprite(mImgHead, headBean.t_icon);
        }
        else
        {
            Res.Singleton.setOtherPlayerHead(mImgHead, info.roleId, info.headIcon, info.userHead, info.headType);
        }

    }

    public override void onDestroy()
    {
        base.onDestroy();
        mCellFriendData = null;
        mImgHead = null;
        mTxtName = null;
        mTxtRank = null;
        mImgRank = null;
        mBtnYes = null;
        mBtnNo = null;
        btnZone = null;
        imgsex = null;
    }
}
