/*
 * A chat row for voice messages. It only keeps the VoiceData passed as its first data item;
 * nothing from it is displayed here.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using Data.Beans;
using Net;

public class CellUIChatVoice : SampleUICell
{

    private VoiceData voiceData;
    /// <summary>
    /// Payload: the voice message, the sender, a time and whether the sender is the local player.
    /// </summary>
    public class VoiceData
    {
        public ChatVoiceCellData voiceData;
        public ChatPlayerData playerData;
        public long time;
        public bool isMe;
    }

    public CellUIChatVoice()
        : base()
    { }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null && mDatas[0] is VoiceData)
        {
            voiceData = mDatas[0] as VoiceData;
        }
    }
}
