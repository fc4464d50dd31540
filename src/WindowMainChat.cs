using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Data.Beans;

public class WindowMainChat : BaseUIWindow
{
    private Button mBtnClose;

    private SampleContainer mContainerVertical;

    private UIInterface mObjVoice;

    private UIInterface mObjInputText;

    private GameObject mCellWorld;
    private GameObject mCellPlayer;

    private TweenAnchorPosition winEffect;

    private GameObject objTeamTag;

    private InputField inputF;
    private Button btnCutVoice;
    private Button btnSend;
    private Button btnEmoji;
    private Text txtBtnSend;

    protected override void cacheComponents()
    {
        base.cacheComponents();

        mBtnClose = getComponent<Button>(0);

        mContainerVertical = getComponent<SampleContainer>(1);

        mObjVoice = getComponent<UIInterface>(2);

        mObjInputText = getComponent<UIInterface>(3);

        mCellWorld = getGameobject(4);
        mCellPlayer = getGameobject(5);

        inputF = mObjInputText.getComponent<InputField>(0);
        btnSend = mObjInputText.getComponent<Button>(1);
        btnCutVoice = mObjInputText.getComponent<Button>(2);
        btnEmoji = mObjInputText.getComponent<Button>(3);
        txtBtnSend = mObjInputText.getComponent<Text>(4);

        winEffect = mWinPrefab.transform.GetComponent<TweenAnchorPosition>();
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mContainerVertical = null;
        mCellWorld = null;
        mCellPlayer = null;
        winEffect = null;

        mBtnClose = null;

        mObjVoice = null;

        mObjInputText = null;

        inputF = null;

        objTeamTag = null;
        btnCutVoice = null;
        btnSend = null;
        btnEmoji = null;
        txtBtnSend = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(btnSend, sendMessage);
        addButtonListener(btnCutVoice, cutVoice);
        addButtonListener(btnEmoji, openEmojiWin);

        GED.Singleton.ED.addListener(GameEvent.UI_CHAT_TAG_CUT, initTag);
        GED.Singleton.ED.addListener(GameEvent.UI_CHAT_EMOJI_ADD, addEmojiTextToInput);
        GED.Singleton.ED.addListener(GameEvent.UI_CHAT_MINI_TEAM_SET_PLAYER_STATE, setPlayerState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(GameEvent.UI_CHAT_TAG_CUT, initTag);
        GED.Singleton.ED.removeListener(GameEvent.UI_CHAT_EMOJI_ADD, addEmojiTextToInput);
        GED.Singleton.ED.removeListener(GameEvent.UI_CHAT_MINI_TEAM_SET_PLAYER_STATE, setPlayerState);
    }

    public override void onClose()
    {
        winEffect.PlayBackwards();
        winEffect.OnRewind(delegate() {
            base.onClose();
            ChatService.Singleton.setIndexForTag(ChatService.WORLD_TAG);
        });
    }

    private void setPlayerState(BaseEvent e)
    {
        initTag(e);
    }

    private void openEmojiWin()
    {
        if(!WindowManager.Singleton.isWindowOpen("WindowChatBiaoqing"))
        {
            WindowManager.Singleton.open("WindowChatBiaoqing", null, UILayout.Center, UILayer.Popup);
        }
    }

    private void addEmojiTextToInput(BaseEvent e)
    {
        if(e == null)
        {
            return;
        }
        string str = e.Data.ToString();
        string text = "<" + str + "/>";
        int curTextLength = inputF.text.Length;
        if(curTextLength + text.Length <= inputF.characterLimit)
        {
            inputF.text += text;
        }
    }

    private void cutVoice()
    {
        PublicWindowManager.Singleton.openTipWindow("语音即将开放~");
    }

    private void sendMessage()
    {
        string text = inputF.text;
        //空内容检测
        if(StringExtension.isNullOrEmpty(text))
        {
            PublicWindowManager.Singleton.openTipWindow("请输入聊天内容");
            return;
        }

        if(ChatService.Singleton.chatType.getProperty() == Message.ChatType.WORLD)
        {
            //世界聊天开放等级检测
            t_globalBean bean = BeanFactory.getGlobalBean(1102);
            int worldLevel = bean.t_int_param;
            if(PlayerInfo.Singleton.level < worldLevel)
            {
                PublicWindowManager.Singleton.openTipWindow(string.Format("世界聊天需要达到{0}级", worldLevel));
                return;
            }
        }

        Message.ChatCellData data = new Message.ChatCellData();
        data.type = Message.ChatCellType.WORD;
        data.word = new Message.ChatWordCellData();
        data.word.content = text;
        data.playerData = new Message.ChatPlayerData();
        data.playerData.roldId = PlayerInfo.Singleton.roleId;
        data.playerData.name = PlayerInfo.Singleton.name;
        data.playerData.headId = PlayerInfo.Singleton.headId;
        data.playerData.headUrl = PlayerInfo.Singleton.headUrl;
        data.playerData.headType = PlayerInfo.Singleton.headType;
        if(ChatService.Singleton.chatType.getProperty() == Message.ChatType.PRIVATE)
        {
            ChatTagData td = ChatService.Singleton.getChatTagData(ChatService.Singleton.getIndexForTag());
            if(td == null)
            {
                PublicWindowManager.Singleton.openTipWindow("找不到私聊对象~");
                return;
            }
            data.toData = new Message.ChatPrivateToPlayerData();
            data.toData.toRoleId = td.id;
            data.toData.toName = td.name;
            data.toData.headId = td.headId;
            data.toData.toRankValue = td.rankValue;
            data.toData.headUrl = td.headUrl;
            data.toData.headType = td.headType;
        }

        ChatService.Singleton.reqSendChatInfo(ChatService.Singleton.chatType.getProperty(), data);

        inputF.text = string.Empty;
    }

    protected override void onShow()
    {
        base.onShow();
        winEffect.PlayForward();
        initTag();
        this.bindProperty(ChatService.Singleton.getIndexProperty, cutChatList, true);
    }

    private void initTag(BaseEvent e = null)
    {
        List<SampleCell> list = new List<SampleCell>();
        SampleCell sampleCell = SampleCell.create<CellChatTagWorldAndTeam>(mCellWorld, this, sampleData: ChatService.WORLD_TAG);
        list.Add(sampleCell);

        if (TeamService.Singleton.isHaveTeam())
        {
            SampleCell sampleTeamCell = SampleCell.create<CellChatTagWorldAndTeam>(mCellWorld, this, sampleData: ChatService.TEAM_TAG);
            list.Add(sampleTeamCell);
        }
        
        foreach(ChatTagData data in ChatService.Singleton.chatTagList)
        {
            if(data.id == ChatService.WORLD_TAG || data.id == ChatService.TEAM_TAG)
            {
                continue;
            }
            SampleCell cellData = SampleCell.create<CellChatPlayerTag>(mCellPlayer, this, sampleData: data.id);
            list.Add(cellData);
        }
        mContainerVertical.setDatas(list);
        mContainerVertical.display();

        mCellWorld.SetActive(false);
        mCellPlayer.SetActive(false);
    }

    private void cutChatList(long type)
    {
        closeSpecialChildWindow();
        openSpecialChildWindow("WindowChatMessageNew", winParam: type);
        inputF.text = string.Empty;
    }
}
