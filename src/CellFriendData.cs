/*
 * Each instance of this list cell shows one player's friend entry: name, recent text, state,
 * level, sex and head. Its four buttons open the player's profile, open a private chat or send a
 * friend request, open the mall in send mode, and send gold. onShow takes the PlayerForFriendInfo
 * from mDatas and calls initCell. initCell sets the gift and gold buttons from friendship and
 * FriendService's free-gold list. A global UI_SET_SENDGOLD_BUTTON_STATE event can later turn off
 * the gold button of the one cell whose roleId matches the event data.
 */
using Data.Beans;
using DG.Tweening;
using Message;
using System.Collections;
using EventType = Data.EventType;
using UnityEngine;
using UnityEngine.UI;

public class CellFriendData : SampleUICell
{
    private Image mImgSex;
    private Image mImgHead;
    private Text mTxtName;
    private Text mTxtLevel;
    private Text mTxtContent;
    private Text mTxtState;
    private Button mBtnZone;
    private Button mBtnChat;
    private Button mBtnGiveGift;
    private Button mBtnGiveGold;
    private GameObject objOffline;
    private PlayerForFriendInfo info;
    private Image imgGiveGift;
    private Image imgGiveGold;
    private Image imgChat;
    private bool isMyFriend;

    /// <summary>
    /// Indices are slots in the cell's component list. Slots 7, 8 and 9 are read twice, once as a
    /// Button and once as an Image, so each button and the image that gets greyed belong to the
    /// same object.
    /// </summary>
    private void initComponents()
    {
        mImgSex = getComponent<Image>(0);
        mImgHead = getComponent<Image>(1);
        mTxtName = getComponent<Text>(2);
        mTxtLevel = getComponent<Text>(3);
        mTxtContent = getComponent<Text>(4);
        mTxtState = getComponent<Text>(5);
        mBtnZone = getComponent<Button>(6);
        mBtnChat = getComponent<Button>(7);
        imgChat = getComponent<Image>(7);
        mBtnGiveGift = getComponent<Button>(8);
        imgGiveGift = getComponent<Image>(8);
        mBtnGiveGold = getComponent<Button>(9);
        imgGiveGold = getComponent<Image>(9);
        objOffline = getGameobject(10);
    }

    /// <summary>
    /// Components are resolved here rather than in onShow, so the button handlers and the event
    /// listener always have their targets before any data arrives.
    /// </summary>
    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnGiveGold, onBtnSendGold);
        addButtonListener(mBtnZone, onBtnZone);
        addButtonListener(mBtnChat, onBtnChat);
        addButtonListener(mBtnGiveGift, onBtnGive);
        GED.Singleton.ED.addListener(EventType.UI_SET_SENDGOLD_BUTTON_STATE, setSendGoldBtnState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(EventType.UI_SET_SENDGOLD_BUTTON_STATE, setSendGoldBtnState);
    }

    /// <summary>
    /// Every cell receives this event, so the roleId comparison makes sure only the cell for the
    /// named player changes. The null guards skip cells whose components were cleared in onDestroy
    /// and events that carry no data.
    /// </summary>
    void setSendGoldBtnState(BaseEvent e)
    {
        if (mBtnGiveGold == null)
        {
            return;
        }
        if (e.Data == null)
        {
            return;
        }
        // The event data must be a boxed long; any other boxed type fails this unboxing cast.
        long roleId = (long)e.Data;
        if (roleId == info.roleId)
        {
            mBtnGiveGold.enabled = false;
            Tools.ImageGreyToggle(imgGiveGold, true);            
        }
    }

    void onBtnSendGold()
    {
        // The target is stored on MallStoreService before the request, so later code working with
        // the gold send can read the recipient from there.
        MallStoreService.Singleton.toRoleId = info.roleId;
        FriendService.Singleton.reqSendGold(MallStoreService.Singleton.toRoleId);
    }

    void onBtnZone()
    {
        // Outer table: the window name to open. Inner "param" table: the profile's roleId and the
        // window to return to.
        Hashtable hs = new Hashtable();
        hs.Add(WindowBase.UINAME, WinNames.WindowPersonalInfo);

        Hashtable param = new Hashtable();
        param.Add("roleId", info.roleId);
        param.Add("lastWindow", WinNames.WindowFriendMain);
        hs.Add("param", param);
        GameManager.Singleton.loadSceneWithLoadingParam(Data.Scenes.UISCENE, GameManager.GameState.UIScene, hs);
    }

    void onBtnChat()
    {
        // The chat button does two jobs. For friends it returns to the main UI state, opens a
        // private chat built from this entry's info and closes the friend window. For anyone else
        // it sends a friend request with an empty message.
        if (isMyFriend)
        {
            GameManager.Singleton.loadScene(Data.Scenes.UISCENE, GameManager.GameState.Main);
            ChatTagData chatTagData = new ChatTagData(info.roleId, info.name, info.headIcon, info.state, info.rankValue, info.userHead, info.headType);
            ChatService.Singleton.openPrivateChat(chatTagData);
            WindowManager.Singleton.close(WinNames.WindowFriendMain);
        }
        else
        {
            FriendService.Singleton.reqAddFriend(info.roleId, string.Empty);
        }
    }

    void onBtnGive()
    {
        // The recipient is set before the mall request so the mall, opened in Send mode, knows who
        // the gift is for. The callback opens the mall window only if it is not already open,
        // which avoids a second load.
        MallStoreService.Singleton.toRoleId = info.roleId;
        MallStoreService.Singleton.reqOpenMall(0, ()=>
        {
            if(!WindowManager.Singleton.isWindowOpen(WinNames.WindowMallStore))
            {
                Hashtable hs = new Hashtable();
                hs.Add(WindowBase.UINAME, WinNames.WindowMallStore);
                hs.Add("param", MallCellIsBuyOrSend.Send);
                GameManager.Singleton.loadSceneWithLoadingParam(Data.Scenes.UISCENE, GameManager.GameState.UIScene, hs);
            }
        });
    }

    protected override void onShow()
    {
        base.onShow();
        // If mDatas[0] is not a PlayerForFriendInfo, info keeps the value from the previous show
        // and initCell redraws that entry.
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
        setText(mTxtContent, info.recent);
        setText(mTxtState, FriendService.Singleton.getPlayerState(info.state));
        setText(mTxtLevel, string.Format("LV.{0}", info.level));
        Res.Singleton.SetImageSprite(mImgSex, PlayerInfo.Singleton.getSexImgName(info.sex));
        Res.Singleton.setFriendHead(mImgHead, info.roleId, info.headIcon, info.userHead, info.headType);

        // Worked case: for a friend whose roleId is in getFreeGoldRole, the gift image stays
        // coloured and its button is enabled. The gold image is first un-greyed, then greyed again
        // at the next check, and its button is disabled. For a non-friend, both images are greyed
        // and both buttons are disabled.
        isMyFriend = FriendService.Singleton.getPlayerIsMyFriend(info.roleId);
        string friendStateImg = isMyFriend ? "atlas_friends;hylb-tb07" : "atlas_friends;hylb-tb11";
        Tools.ImageGreyToggle(imgGiveGift, !isMyFriend);
        Tools.ImageGreyToggle(imgGiveGold, !isMyFriend);

        // Runs after the general toggle above and overrides the gold image's grey state for
        // friends only.
        if(isMyFriend)
        {
            Tools.ImageGreyToggle(imgGiveGold, FriendService.Singleton.getFreeGoldRole.Contains(info.roleId));
        }


        mBtnGiveGift.enabled = isMyFriend;
        // Kept in step with the grey state set above, so a greyed gold image always has a disabled
        // button.
        mBtnGiveGold.enabled = isMyFriend && FriendService.Singleton.getFreeGoldRole.Contains(info.roleId) == false;
        Res.Singleton.SetImageSprite(imgChat, friendStateImg);

        // HIDDEN players get the offline marker and a greyed head. Every other state clears both,
        // which matters when the cell is reused.
        objOffline.SetActive(info.state == (PlayerState.HIDDEN));
        Tools.ImageGreyToggle(mImgHead, info.state == (PlayerState.HIDDEN));
    }

    /// <summary>
    /// Drops the component references so late event callbacks hit the null guard in
    /// setSendGoldBtnState.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();
        mImgSex = null;
        mImgHead = null;
        mTxtName = null;
        mTxtLevel = null;
        mTxtContent = null;
        mTxtState = null;
        mBtnZone = null;
        mBtnChat = null;
        mBtnGiveGift = null;
        mBtnGiveGold = null;
        imgGiveGift = null;
        imgGiveGold = null;
        imgChat = null;
        objOffline = null;
    }
}
