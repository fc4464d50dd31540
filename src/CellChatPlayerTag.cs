/*
 * A tab cell in the chat list for one private-chat partner; the partner's tag id comes from the
 * first data item. addListeners caches the widgets and subscribes to event 101045 and to the chat
 * service's selected-index property. onShow reads the id, matches the toggle to the selected tag
 * and fills in the name, head, online state and unread dot. Turning the toggle on writes this tag
 * back as the selected index and sets the chat type to PRIVATE. That change then reaches every
 * subscribed cell through setTogState. The close button asks the service to remove this tag.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using Net;
using Data.Beans;

public class CellChatPlayerTag : SampleUICell
{
    private Toggle mtogCell;
    private Text mTxtName;
    private Image mImgHeadIcon;
    private Text mTxtGameState;
    private Button mBtnCloseCell;
    /// <summary>
    /// Partner id shown by this cell. It is compared with the service's selected index to decide
    /// whether the toggle is on.
    /// </summary>
    private long tagId;
    private GameObject imgPoint;

    public CellChatPlayerTag()
        : base()
    {

    }

    private void initComponents()
    {
        mtogCell = getComponent<Toggle>((int)CellChatPlayerTag_components.togCell);
        mTxtName = getComponent<Text>((int)CellChatPlayerTag_components.txtname);
        mImgHeadIcon = getComponent<Image>((int)CellChatPlayerTag_components.imgHeadIcon);
        mTxtGameState = getComponent<Text>((int)CellChatPlayerTag_components.txtgameState);
        mBtnCloseCell = getComponent<Button>((int)CellChatPlayerTag_components.btnCloseCell);
        imgPoint = getGameobject((int)CellChatPlayerTag_components.imgXinPoint);
        imgPoint.SetActive(false);
    }

    protected override void addListeners()
    {
        base.addListeners();
        // The widgets are cached here, before the listeners below are registered. onShow and the
        // handlers all rely on them, so this call must stay first.
        initComponents();
        addToggleListener(mtogCell, togListenerAction, true);
        addButtonListener(mBtnCloseCell, btnListenerAction, true);
        SingletonTemplate<GED>.Singleton.ED.addListener(101045, showUnreadChat);
        SingletonTemplate<ChatService>.Singleton.getIndexProperty.addListener(setTogState);
    }
    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101045, showUnreadChat);
        SingletonTemplate<ChatService>.Singleton.getIndexProperty.removeListener(setTogState);
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null)
        {
            // If mDatas is null, tagId keeps the value from the previous show.
            tagId = System.Convert.ToInt64(mDatas[0]);
        }
        if (SingletonTemplate<ChatService>.Singleton.getIndexForTag() == tagId)
        {
            mtogCell.isOn = true;
        }
        else
        {
            mtogCell.isOn = false; 
        }
        initData();
    }

    /// <summary>
    /// Runs on every change of the service's selected index. Only the cell whose tagId equals the
    /// new index turns on; every other cell turns off. The null check skips cells whose widgets are
    /// not cached yet or were cleared in onDestroy.
    /// </summary>
    private void setTogState(long index)
    {
        if (mtogCell == null)
        {
            return;
        }
        if (index == tagId)
        {
            mtogCell.isOn = true;
        }
        else
        {
            mtogCell.isOn = false; 
        }
    }

    private void initData()
    {
        ChatTagData data = SingletonTemplate<ChatService>.Singleton.getChatTagData(tagId);

        mTxtName.text = data.name;
        SingletonTemplate<Res>.Singleton.setFriendHead(mImgHeadIcon,data.id,data.headId,data.headUrl,data.headType);
        mTxtGameState.text = SingletonTemplate<FriendService>.Singleton.getPlayerState(data.state);
        // The close button is hidden while this tag is selected and shown otherwise.
        mBtnCloseCell.gameObject.SetActive(!mtogCell.isOn);
        Tools.ImageGreyToggle(mImgHeadIcon, data.state == (int)ChatOnLineState.offLine);
        showUnreadChat(null);
    }

    /// <summary>
    /// Also called with null from initData. With no unread entry for this tag, the dot is hidden.
    /// If this tag is the one being viewed, its unread list is cleared first, so the dot turns off
    /// for the open conversation.
    /// </summary>
    private void showUnreadChat(BaseEvent e)
    {
        if (!SingletonTemplate<ChatService>.Singleton.unReadChatMap.ContainsKey(tagId))
        {
            if (imgPoint != null)
            {
                imgPoint.SetActive(false);
            }
            return;
        }
        else
        {
            if (SingletonTemplate<ChatService>.Singleton.getIndexForTag() == tagId)
            {
                SingletonTemplate<ChatService>.Singleton.unReadChatMap[tagId].Clear();
            }
            if (imgPoint != null)
            {
                imgPoint.SetActive(SingletonTemplate<ChatService>.Singleton.unReadChatMap[tagId].Count > 0);
            }
        }

    }

    private void togListenerAction(bool isOn)
    {
        if (isOn)
        {
            SingletonTemplate<ChatService>.Singleton.setIndexForTag(tagId);
            SingletonTemplate<ChatService>.Singleton.chatType.setProperty(Message.ChatType.PRIVATE);
        }
        mBtnCloseCell.gameObject.SetActive(!isOn);
        // While on, the toggle is disabled so tapping it again cannot switch it off. A call with
        // isOn false enables it again.
        mtogCell.enabled = !isOn;
    }
    
    private void btnListenerAction()
    {
        SingletonTemplate<ChatService>.Singleton.removeChatTagData(tagId);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mtogCell = null;
        mTxtName = null;
        mImgHeadIcon = null;
        mTxtGameState = null;
        mBtnCloseCell = null;
        imgPoint = null;
    }
}
