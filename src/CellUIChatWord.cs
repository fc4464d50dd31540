/*
 * A chat row for one text message, built from the TextData in its first data item. setData shows a
 * date line when a time is present, plus the sender name, the emoji-processed content and the sex
 * icon. It then picks the head image by source: own head, friend, web URL or preset portrait
 * table. Tapping the head opens the chat head popup. The popup gets a private-chat tag built from
 * the sender's data and the head object as its anchor.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Message;
using Data.Beans;
using Net;

public class CellUIChatWord : SampleUICell
{
    private Image mImgTouxiang;
    private Text mTxtHistory;
    private Text mTxtName;
    private Image mWaiKuang;
    private AutoContentSize autoSetImg;
    private Image imgSex;
    private InlieText txtContent;
    private Button btnHead; 

    public class TextData
    {
        public ChatWordCellData wordData;
        public ChatPlayerData playerData;
        public long time;
        public bool isMe;
    }

    private TextData wordData;
    private bool isMe;

    public CellUIChatWord() : base()
    {
    }

    private void initComponents()
    {
        mImgTouxiang = getComponent<Image>((int)CellUIChatWord_components.img_touxiang);
        // The head button uses the same component slot as the head image, so the image itself is
        // the tap target.
        btnHead = getComponent<Button>((int)CellUIChatWord_components.img_touxiang);
        mTxtHistory = getComponent<Text>((int)CellUIChatWord_components.txt_history);
        mTxtName = getComponent<Text>((int)CellUIChatWord_components.txt_name);
        mWaiKuang = getComponent<Image>((int)CellUIChatWord_components.img_waikuang);
        txtContent = getComponent<InlieText>((int)CellUIChatWord_components.txt_content);
        imgSex = getComponent<Image>((int)CellUIChatWord_components.imgSex);
        // AutoContentSize sits on the content text's object. Its horizontal fit is set to
        // preferred size on each onShow.
        autoSetImg = getComponent<AutoContentSize>((int)CellUIChatWord_components.txt_content);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(btnHead, OpenChatHeadPop, true);
    }

    private void OpenChatHeadPop()
    {
        // The popup receives the sender as a Private ChatTagData under "data" and the tapped head
        // object under "obj".
        Hashtable param = new Hashtable();
        ChatTagData data = new ChatTagData(wordData.playerData.roldId, wordData.playerData.name, wordData.playerData.headId,
            (int)ChatTagType.Private, wordData.playerData.rankValue, wordData.playerData.headUrl, wordData.playerData.headType);
        param.Add("data", data);
        param.Add("obj", btnHead.gameObject);
        SingletonTemplate<WindowManager>.Singleton.repeatOpen("WindowChatHeadPop", param, UILayout.Center, UILayer.Popup);
    }

    protected override void onShow()
    {
        base.onShow();
        autoSetImg.horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
        if (mDatas != null && mDatas[0] is TextData)
        {
            // If the first item is not a TextData, the previous wordData is reused; setData needs
            // a non-null value.
            wordData = mDatas[0] as TextData;
        } 
        setData(wordData);
    }

    private void setData(TextData data)
    {
        isMe = data.isMe;
        // A time of zero or less hides the date line; a positive time is turned into a month/day
        // label.
        mTxtHistory.gameObject.SetActive((wordData.time > 0));
       
        if (wordData.time > 0)
        {
            System.DateTime sysDt = TimeUtils.OnePointTime(wordData.time);
            setText(mTxtHistory, string.Format("{0}月{1}日", sysDt.Month, sysDt.Day));
        }
        setText(mTxtName, data.playerData.name);
        // Content of three characters or fewer is padded with four spaces, e.g. "ok" becomes six
        // characters. The shared message data is edited, so a later show of the same data sees
        // more than three characters and adds nothing.
        if (data.wordData.content.Length <= 3)
        {
            data.wordData.content = data.wordData.content + "    ";
        }
        txtContent.text = data.wordData.content.EmojijointRegex(60);
        SingletonTemplate<Res>.Singleton.SetImageSprite(imgSex, SingletonTemplate<PlayerInfo>.Singleton.getSexImgName(data.playerData.sex));
       
        if (isMe)
        {
            // For the local player, a preset head comes from the portrait table and any other type
            // uses the self URL head.
            if (data.playerData.headType == (int)HeadIconType.PresetIcon)
            {
                t_head_portraitBean bean = BeanFactory.getHeadBean(data.playerData.headId);
                SingletonTemplate<Res>.Singleton.SetImageSprite(mImgTouxiang, bean.t_icon);
            }
            else
            {
                mImgTouxiang.sprite = SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHead();
            }
        }
        else
        {
            // A friend's head goes through setFriendHead and returns early. A non-friend uses the
            // web-URL path only for PlatformWebUrl heads, and the preset portrait table otherwise.
            if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(data.playerData.roldId))
            {
                SingletonTemplate<Res>.Singleton.setFriendHead(mImgTouxiang, data.playerData.roldId, data.playerData.headId, data.playerData.headUrl, data.playerData.headType);
                return;
            }
            if (data.playerData.headType == (int)HeadIconType.PlatformWebUrl)
            {
                SingletonTemplate<Res>.Singleton.setOtherPlayerHead(mImgTouxiang, data.playerData.roldId, data.playerData.headId, data.playerData.headUrl, data.playerData.headType);
            }
            else
            {
                t_head_portraitBean bean = BeanFactory.getHeadBean(data.playerData.headId);
                SingletonTemplate<Res>.Singleton.SetImageSprite(mImgTouxiang, bean.t_icon);
            }
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();

        mImgTouxiang = null;
        mTxtHistory = null;
        mTxtName = null;
        mWaiKuang = null;
        txtContent = null;
        btnHead = null;
        autoSetImg = null;
    }
}
