using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WindowChatHeadPop : BaseUIWindow
{
    private Button mBtnChat;
    private Button mBtnAdd;
    private Button mBtnCheck;
    private ChatTagData data;
    private GameObject targetObj;
    private bool isFriend;
    private long notifyId;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnChat = getComponent<Button>(1);
        mBtnAdd = getComponent<Button>(2);
        mBtnCheck = getComponent<Button>(3);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnChat = null;
        mBtnAdd = null;
        mBtnCheck = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnChat, onBtnChatClick);
        addButtonListener(mBtnAdd, onBtnAddClick);
        addButtonListener(mBtnCheck, onBtnCheckClick);
    }

    private void onBtnChatClick()
    {
        if(isFriend)
        {
            ChatService.Singleton.openPrivateChat(data);
            onClose();
        }
        else
        {
            PublicWindowManager.Singleton.openTipWindow("对方不是好友,不能私聊");
            mBtnChat.interactable = false;
        }
        onClose();
    }

    private void onBtnAddClick()
    {
        if(isFriend)
        {
            PublicWindowManager.Singleton.openTipWindow("对方已经是你好友啦");
        }
        else
        {
            FriendService.Singleton.reqAddFriend(data.id, string.Empty);
        }
        onClose();
    }

    private void onBtnCheckClick()
    {
        Hashtable param = new Hashtable();
        param.Add("ui", "WindowPersonalInfo");
        Hashtable otherParam = new Hashtable();
        otherParam.Add("roleId", data.id);
        otherParam.Add("lastWindow", "WindowMainChat");
        param.Add("param", otherParam);
        GameManager.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }

    protected override void onShow()
    {
        base.onShow();
        Hashtable hash = null;
        if (mWinParam != null)
        {
            hash = mWinParam as Hashtable;
        }
        data = hash.HashToObject<ChatTagData>("data");
        targetObj = hash.HashToGameObject("obj");
        isFriend = FriendService.Singleton.getPlayerIsMyFriend(data.id);
        mBtnAdd.transform.parent.gameObject.SetActive(ChatService.Singleton.chatType.getProperty() != Message.ChatType.PRIVATE && !isFriend);
        mBtnChat.transform.parent.gameObject.SetActive(ChatService.Singleton.chatType.getProperty() != Message.ChatType.PRIVATE && isFriend);
        setWindowPos();
    }

    private void setWindowPos()
    {
        //UI绘制区域宽高
        float winWidth = mWinPrefab.transform.GetComponent<RectTransform>().sizeDelta.x;
        float winHeight = mWinPrefab.transform.GetComponent<RectTransform>().sizeDelta.y;
        //绘制区域位置
        Vector3 winPosition = targetObj.transform.position;
        //设置窗口
        mWinPrefab.transform.position = winPosition;
        //目标物体宽度
        float targetWidth = targetObj.transform.GetComponent<RectTransform>().sizeDelta.x;

        float offsetWidth = (winWidth + targetWidth) / 2;

        mWinPrefab.transform.transform.GetComponent<RectTransform>().anchoredPosition += new Vector2(offsetWidth, -50);
        stopCoroutine(notifyId);
        notifyId = delayCall(2, onClose);

    }
}
