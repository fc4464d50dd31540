/*
 * Shows a player's profile card from a ResLookPlayerInfo message and sets up its buttons in one of
 * four ways: the card is the local player's own, a friend's, a followed player's, or a stranger's.
 * Init caches the widgets, stores the message in info and calls display, which fills the texts and
 * picks the button layout. The public event handlers later refresh the name, head, voice or follow
 * label, and deleteFriendRefush reruns display. roleId and voice are copied from info so the click
 * handlers can compare against PlayerInfo.Singleton.roleId. Every self-edit handler returns early
 * when the card belongs to someone else.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class UIFacePlayerData : UIInterfaceItem
{
    private Image mImgFrame;
    private Image mImgHead;
    private Button mBtnChangeName;
    private Text mTxtSite;
    private Button mBtnChangeId;
    private Text txtChangeBtn;
    private Button mBtnChangeSignature;
    private Text mTxtConcernNum;
    private Text mTxtFriendNum;
    private Button btnDelete;
    private Button btnSex;
    private Image imgSex;
    private Button btnHead;
    private GameObject objNumShow;
    private GameObject objFriendNum;
    private GameObject objConcernNum;
    private GameObject objUnfollow;
    private Button btnFollow;
    private Button btnReqAddFriend;
    private Text txtIsFollow;
    private long roleId;
    /// <summary>
    /// Voice clip for the card. It starts as info.voice and setVoice replaces it, so onBtnVoice
    /// plays or passes on the latest bytes.
    /// </summary>
    private byte[] voice;
    /// <summary>
    /// Set once in Init. display, setHead, setOtherHead and the follow handlers all read it, so
    /// they need Init to have run first.
    /// </summary>
    private Message.ResLookPlayerInfo info;

    public UIFacePlayerData(UIInterface ins) : base(ins)
    {
    }
    public override void Init(object param)
    {
        base.Init(param);
        // Widgets are cached before display runs, because display writes straight to txtChangeBtn,
        // btnFollow and the other fields.
        initCompent();
        info = param as Message.ResLookPlayerInfo;
        display();
    }

    private void initCompent()
    {
        mBtnChangeId = getComponent<Button>("btnChangeId");
        // The button's label lives on a child named Text, and display rewrites it according to the
        // login type.
        txtChangeBtn = mBtnChangeId.transform.Find("Text").GetComponent<Text>();
        mImgFrame = getComponent<Image>("imgFrame");
        mImgHead = getComponent<Image>("imgHead");
        mBtnChangeName = getComponent<Button>("btnChangeName");
        mBtnChangeSignature = getComponent<Button>("btnChangeSignature");
        // The same object serves as the sex button and its icon, so the icon is clickable only on
        // your own card.
        btnSex = getComponent<Button>("imgSex");
        btnDelete = getComponent<Button>("btnDelete");
        imgSex = getComponent<Image>("imgSex");
        // The head image doubles as a button and, like the sex icon, is enabled only on your own
        // card.
        btnHead = getComponent<Button>("imgHead");
        objNumShow = getGameobject("com_NnmShow");
        objFriendNum = getGameobject("txtFriendNum");
        objConcernNum = getGameobject("txtConcernNum");
        objUnfollow = getGameobject("com_Unfollow");
        btnFollow = getComponent<Button>("btnFollow");
        btnReqAddFriend = getComponent<Button>("btnReqAddFriend");
        txtIsFollow = btnFollow.transform.Find("Text").GetComponent<Text>();
    }
    /// <summary>
    /// Rewrites name, signature and sex icon from the local player's PlayerInfo rather than from
    /// info, so it mirrors edits to your own profile.
    /// </summary>
    public void updateNameAndSigna(BaseEvent e)
    {
        setText("txtName", PlayerInfo.Singleton.name);
        setText("txtSignature", PlayerInfo.Singleton.signature);
        Res.Singleton.SetImageSprite(imgSex, PlayerInfo.Singleton.getSexImgName(PlayerInfo.Singleton.sex));
    }
    public void updataHead(BaseEvent e)
    {
        // A null event is ignored. The event data must be an int head type, or the cast throws.
        if (e != null)
        {
            int type = (int)e.Data;
            setHead(type);
        }
    }

    /// <summary>
    /// Reruns the whole layout. A deleted friend's card then falls through to the followed or
    /// stranger branch, depending on what FriendService reports now.
    /// </summary>
    public void deleteFriendRefush(BaseEvent e)
    {
        display();
    }

    private void setHead(int type)
    {
        // Only the local player's own card takes its head from PlayerInfo; any other card is left
        // untouched here.
        if (info.roleId != PlayerInfo.Singleton.roleId)
            return;

        // Type 1 takes the sprite from HeadImgManager. Any other type looks up the configured
        // portrait by headId and sets both icon and frame, giving up quietly if no config row
        // exists.
        if (type == 1)
        {
            mImgHead.sprite = HeadImgManager.Singleton.getSelfUrlHead();
        }
        else
        {
            t_head_portraitBean bean = BeanFactory.getHeadBean(PlayerInfo.Singleton.headId);
            if (bean == null)
                return;
            Res.Singleton.SetImageSprite(mImgHead, bean.t_icon);
            Res.Singleton.SetImageSprite(mImgFrame, bean.t_head_frame);
        }
    }

    private void display()
    {
        roleId = info.roleId;
        voice = info.voice;
        setText("txtPlayerId", info.roleId.ToString());
        Res.Singleton.SetImageSprite(imgSex, PlayerInfo.Singleton.getSexImgName(info.sex));
        setText("txtName", info.name);
        setText("txtSite", PlayerInfo.Singleton.getPlayerSiteByIp());
        setText("txtSignature", info.sign);
        setText("txtConcernNum", info.becareds.ToString());
        setText("txtFriendNum", info.friends.ToString());
        setText("txtLevel", string.Format("LV.{0}", info.level));

        // Guests get the bind-account label and other logins get the switch-account label;
        // onBtnChangeIdClick branches on the same setting.
        string txtChangeBtnstr = PlayerLocalSetting.Singleton.getData("LoginType") == "Guest" ? "绑定帐号" : "切换帐号";
        txtChangeBtn.text = txtChangeBtnstr;

        // This one comparison decides every self-only control below.
        bool isMyInfo = info.roleId == PlayerInfo.Singleton.roleId;
        btnHead.enabled = isMyInfo;
        btnSex.enabled = isMyInfo;
        mBtnChangeSignature.gameObject.SetActive(isMyInfo);
        mBtnChangeId.gameObject.SetActive(isMyInfo);
        mBtnChangeName.gameObject.SetActive(isMyInfo);
        addButtonListener("btnVoice", onBtnVoice);
        objNumShow.SetActive(isMyInfo);
        objFriendNum.SetActive(isMyInfo);
        objConcernNum.SetActive(isMyInfo);
        btnDelete.gameObject.SetActive(!isMyInfo);
        // display can run again through deleteFriendRefush, so these two buttons are cleared
        // first. Without this, each rerun would stack another followPlayer or reqAddFriend
        // listener.
        btnFollow.onClick.RemoveAllListeners();
        btnReqAddFriend.onClick.RemoveAllListeners();
        if (isMyInfo)//是自己
        {
            addButtonListener("btnChangeId", onBtnChangeIdClick);
            addButtonListener("imgSex", onBtnSex);
            addButtonListener("btnChangeName", onBtnChangeName);
            addButtonListener("btnChangeSignature", onBtnChangeSignature);
            addButtonListener("imgHead", onBtnChangeHead);
            btnReqAddFriend.gameObject.SetActive(false);
            btnFollow.gameObject.SetActive(false);
            objUnfollow.SetActive(false);
            // On your own card the head follows info.headType through setHead.
            setHead(info.headType);
        }
        else if (FriendService.Singleton.getPlayerIsMyFriend(info.roleId))//如果是我的好友
        {
            // Friend branch: only the delete button and the unfollow marker show, and the head is
            // drawn as a friend's.
            addButtonListener("btnDelete", deleteFriend);
            btnDelete.gameObject.SetActive(true);
            objUnfollow.SetActive(true);
            btnFollow.gameObject.SetActive(false);
            btnReqAddFriend.gameObject.SetActive(false);
            setOtherHead(true);
        }
        else if (FriendService.Singleton.getPlayerIsMyHidden(info.roleId))
        {
            // Followed-but-not-friend branch: the follow button stays with its label set by
            // setIsFollowText, a friend request is still offered, and the head is still drawn as a
            // friend's.
            btnDelete.gameObject.SetActive(false);
            btnReqAddFriend.gameObject.SetActive(true);

            btnFollow.gameObject.SetActive(true);
            btnFollow.onClick.AddListener(followPlayer);
            objUnfollow.SetActive(false);
            btnReqAddFriend.onClick.AddListener(reqAddFriend);
            setIsFollowText();
            setOtherHead(true);
        }
        else
        {
            // Stranger branch: follow and friend-request buttons show, and the head is only the
            // configured icon.
            btnDelete.gameObject.SetActive(false);
            objUnfollow.SetActive(false);
            btnFollow.gameObject.SetActive(true);
            btnReqAddFriend.gameObject.SetActive(true);
            btnFollow.onClick.AddListener(followPlayer);
            btnReqAddFriend.onClick.AddListener(reqAddFriend);
            setOtherHead(false);
        }
    }

    private void setOtherHead(bool isFriend)
    {
        // Friends' heads go through Res.setFriendHead with the id, url and type. Everyone else
        // only gets the configured icon for info.headId, and the frame keeps whatever it showed
        // before.
        if (isFriend == true)
        {
            Res.Singleton.setFriendHead(mImgHead, info.roleId, info.headId, info.headUrl, info.headType);
        }
        else
        {
            t_head_portraitBean bean = BeanFactory.getHeadBean(info.headId);
            if (bean == null)
                return;
            Res.Singleton.SetImageSprite(mImgHead, bean.t_icon);
        }
    }

    /// <summary>
    /// The optional event parameter lets this also serve as an event handler. The label follows
    /// FriendService's hidden list at the time of the call.
    /// </summary>
    public void setIsFollowText(BaseEvent e = null)
    {
        string txt = string.Empty;
        if (FriendService.Singleton.getPlayerIsMyHidden(info.roleId))
        {
            txt = "已关注";
        }
        else
        {
            txt = "关注";
        }
        txtIsFollow.text = txt;
    }

    private void followPlayer()
    {
        // Passes 2 when the player is already on the hidden list and 1 otherwise, so the same
        // button works in both directions.
        if (FriendService.Singleton.getPlayerIsMyHidden(info.roleId))
        {
            FriendService.Singleton.reqAddHiddenLover(info.roleId, 2);
        }
        else
        {
            FriendService.Singleton.reqAddHiddenLover(info.roleId, 1);
        }
    }

    private void reqAddFriend()
    {
        // Friend status is checked again at click time; an existing friend gets a tip instead of a
        // second request.
        if (FriendService.Singleton.getPlayerIsMyFriend(info.roleId))
        {
            PublicWindowManager.Singleton.openTipWindow("对方已经是你好友啦", 2f);
        }
        else
        {
            FriendService.Singleton.reqAddFriend(info.roleId);
        }
    }
    private void deleteFriend()
    {
        // Uses the roleId copied in display. Nothing is sent until the confirmation callback runs.
        if (roleId == PlayerInfo.Singleton.roleId)
            return;
        PublicWindowManager.Singleton.openPopWindow("确定删除该好友吗?", () =>
        {
            FriendService.Singleton.reqDeleteFriend(roleId);
        });
    }

    private void onBtnChangeIdClick()
    {
        if (roleId != PlayerInfo.Singleton.roleId)
            return;
        // Guests open the registration window unless it is already open. Other logins confirm
        // first, then the stored player code is deleted, the connection is closed and the UI scene
        // loads in Login state, in that order.
        if (PlayerLocalSetting.Singleton.getData("LoginType") == "Guest")
        {
            if (!WindowManager.Singleton.isWindowOpen("WindowRegisterGame"))
                WindowManager.Singleton.open("WindowRegisterGame", true);
        }
        else
        {
            PublicWindowManager.Singleton.openPopWindow("是否需要切换帐号", () =>
            {
                LoginManager.Singleton.deletePlayerCode();
                ConnectManager.Singleton.Close();
                GameManager.Singleton.loadScene("UIScene", GameManager.GameState.Login);
            });
        }
    }
    private void onBtnChangeName()
    {
        if (roleId != PlayerInfo.Singleton.roleId)
            return;
        // The text from the input window goes straight to reqChangePlayerName once the window
        // reports it.
        PublicWindowManager.Singleton.openInputWindow(
            InputWindowType.ChangeName,
           (string text) =>
           {
               PlayerService.Singleton.reqChangePlayerName(text);
           });
    }
    private void onBtnChangeSignature()
    {
        if (roleId != PlayerInfo.Singleton.roleId)
            return;
        PublicWindowManager.Singleton.openInputWindow(
            InputWindowType.ChangeSign,
           (string text) =>
           {
               PlayerService.Singleton.reqChangePlayerSignature(text);
           });
    }

    private void onBtnVoice()
    {
        // On someone else's card this plays their stored voice, or shows a tip when there is none.
        // On your own card it opens the recording window and passes it the current clip.
        if (roleId != PlayerInfo.Singleton.roleId)
        {
            if (voice != null)
                AudioManager.Singleton.playServiceVoice(voice);
            else
                PublicWindowManager.Singleton.openTipWindow("对方还没有语音介绍哦~", 2f);
            return;
        }
        if (!WindowManager.Singleton.isWindowOpen("WindowRecordingVoice"))
            WindowManager.Singleton.open("WindowRecordingVoice", voice);
    }

    public void setVoice(BaseEvent e)
    {
        // Only byte[] data replaces voice; a null event or any other data type leaves it
        // unchanged.
        if (e != null && e.Data is byte[])
        {
            byte[] data = (byte[])e.Data;
            voice = data;
        }
    }
    private void onBtnSex()
    {
        // Uses the same self check as the other edit handlers, and the change request goes out
        // only after confirmation.
        if (roleId != PlayerInfo.Singleton.roleId)
            return;

        PublicWindowManager.Singleton.openPopWindow("您确定要修改性别吗?", () =>
        {
            PlayerService.Singleton.reqChangeSex();
        });
    }
    private void onBtnChangeHead()
    {
        if (roleId != PlayerInfo.Singleton.roleId)
            return;
        // Opens the head picker only if it is not already open, so a second click meanwhile does
        // nothing.
        if (!WindowManager.Singleton.isWindowOpen("WindowChangeHead"))
            WindowManager.Singleton.open("WindowChangeHead");
    }
}
