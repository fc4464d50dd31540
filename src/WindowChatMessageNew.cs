using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class WindowChatMessageNew : BaseUIChildWindow
{
    private SampleContainer mContainerVertical;
    private GameObject mCellWordSelf;
    private GameObject mCellWord;
    private GameObject mCellSystem;
    private List<Message.ChatCellData> chatData;
    private long index;
    private Text txtWordCompent;
    private Vector2 extents;
    private Vector2 cellWordV2;

    protected override void cacheComponents()
    {
        base.cacheComponents();

        mContainerVertical = getComponent<SampleContainer>(0);

        mCellWordSelf = getGameobject(1);
        mCellWord = getGameobject(2);
        txtWordCompent = mCellWordSelf.getComponent<UIInterface>().getComponent<Text>(4);
        extents = txtWordCompent.GetComponent<AutoContentSize>().limitSize;
        cellWordV2 = (mCellWord.transform as RectTransform).sizeDelta;

        mCellSystem = getGameobject(3);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerVertical = null;
        mCellWordSelf = null;
        mCellWord = null;
        mCellSystem = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        GED.Singleton.ED.addListener(GameEvent.UI_CHAT_NEW_MESSAGE, setData);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(GameEvent.UI_CHAT_NEW_MESSAGE, setData);
    }

    protected override void onShow()
    {
        base.onShow();
        if(mWinParam != null && mWinParam is long)
        {
            index = (long)mWinParam;
        }
        chatData = ChatService.Singleton.getChatListByOnlyId(index);
        if(chatData.Count == 0)
        {
            mCellWord.SetActive(false);
            mCellWordSelf.SetActive(false);
            mCellSystem.SetActive(false);
            return;
        }
        setData();
        disPrivateUnreadChat();
    }

    private void setData(BaseEvent e = null)
    {
        chatData = ChatService.Singleton.getChatListByOnlyId(index);
        int count = chatData.Count;
        List<SampleCell> list = new List<SampleCell>(count);
        for (int i = 0; i < count; i++)
        {
            SampleCell cell = getSampleCell(chatData[i]);
            list.Add(cell);
        }

        mCellWord.SetActive(false);
        mCellWordSelf.SetActive(false);
        mCellSystem.SetActive(false);

        mContainerVertical.setDatas(list);
        mContainerVertical.goToIndex(list.Count - 1);
        mContainerVertical.display();
    }

    private SampleCell getSampleCell(Message.ChatCellData data)
    {
        SampleCell cell = null;
        switch (data.type)
        {
            case Message.ChatCellType.WORD:
                CellUIChatWord.TextData wordData = new CellUIChatWord.TextData();
                wordData.wordData = data.word;
                wordData.playerData = data.playerData;
                wordData.time = data.time;
                Vector2 wordV2 = StringExtension.PrecomputationStringWidthAndHeight(wordData.wordData.content, txtWordCompent, extents);
                float cellHeight = wordV2.y;
                Vector2 lastV2 = new Vector2(cellWordV2.x, cellHeight + cellWordV2.y);
                if (data.playerData.roldId == PlayerInfo.Singleton.roleId)
                {
                    wordData.isMe = true;
                    cell = SampleCell.create<CellUIChatWord>(mCellWordSelf, this, lastV2, wordData);
                }
                else
                {
                    wordData.isMe = false;
                    cell = SampleCell.create<CellUIChatWord>(mCellWord, this, lastV2, wordData);
                }
                break;
            case Message.ChatCellType.VOICE:
                CellUIChatVoice.VoiceData voiceData = new CellUIChatVoice.VoiceData();
                voiceData.voiceData = data.voice;
                voiceData.playerData = data.playerData;
                voiceData.time = data.time;
                if (data.playerData.roldId == PlayerInfo.Singleton.roleId)
                {
                    voiceData.isMe = true;
                }
                else
                {
                    voiceData.isMe = false;
                }
                break;
            case Message.ChatCellType.SYSTEM:
                cell = SampleCell.create<CellUIChatSystem>(mCellSystem, this, sampleData: data.systemData);
                break;
        }
        return cell;
    }

    private void disPrivateUnreadChat()
    {
        var m = ChatService.Singleton.unReadChatMap;
        if(!m.ContainsKey(index))
        {
            return;
        }

        if(m[index].Count > 0)
        {
            m[index].Clear();
            GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_PRIVATE_READ_CHANGE);
        }
    }
}
