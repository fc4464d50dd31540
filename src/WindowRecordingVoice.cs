/*
 * Records, plays back and uploads the player's voice introduction. onShow takes the existing voice
 * bytes from the window parameter, and init checks microphone permission and devices. Recording
 * starts through SpeakManager with recordEnd as the callback, while onUpdate drives the timer text
 * and slider and stops the recording at 10 seconds. recordEnd keeps the gzipped bytes and the
 * clip, the push button uploads those bytes, and the success event stores them as the player's
 * voice, broadcasts them and closes the window.
 */
using Data.Containers;
using UnityEngine;
using UnityEngine.UI;

// 录制语音窗口
public class WindowRecordingVoice : BaseUIWindow
{
    private Button mBtnClose;
    private Button mBtnPush;
    private Text mTxtTime;
    private Slider mCom_Slider;
    private Button mBtnPlay;
    private Button mBtnEnd;
    private Button mBtnRecording;

    private byte[] newBtye;
    private AudioClip newClip;

    // 麦克风的授权情况
    private bool isHaveMicroPhonePermission;
    private bool isHaveMicroPhone;

    // 开始录音
    private bool startRecord;
    /// <summary>
    /// These are millisecond timestamps from TimeUtils; time is their difference, recomputed every
    /// frame while recording.
    /// </summary>
    private long startTime;
    private long endTime;
    private byte[] voice;
    private long time;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mBtnPush = getComponent<Button>(1);
        mTxtTime = getComponent<Text>(2);
        mCom_Slider = getComponent<Slider>(3);
        mBtnPlay = getComponent<Button>(4);
        mBtnEnd = getComponent<Button>(5);
        mBtnRecording = getComponent<Button>(6);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mBtnPush = null;
        mTxtTime = null;
        mCom_Slider = null;
        mBtnPlay = null;
        mBtnEnd = null;
        mBtnRecording = null;
        newBtye = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onBtnCloseClick);
        addButtonListener(mBtnPush, onBtnPushClick);
        addButtonListener(mBtnPlay, onBtnPlayClick);
        addButtonListener(mBtnEnd, onBtnEndClick);
        addButtonListener(mBtnRecording, onBtnRecordingClick);
        GED.Singleton.ED.addListener(101030, pushVoiceIsSuc);
    }
    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(101030, pushVoiceIsSuc);
    }

    void pushVoiceIsSuc(BaseEvent e)
    {
        // Only a bool payload is handled: true stores the new bytes, forwards them on event 101031
        // and closes the window, while false keeps the window open with a failure tip.
        if (e != null && e.Data is bool)
        {
            bool resIsSuc = (bool)e.Data;
            if (resIsSuc == true)
            {
                PublicWindowManager.Singleton.openTipWindow("上传录音成功~", 2.0f);
                PlayerInfo.Singleton.setVoice(newBtye);
                // The take is cleared after upload, so the play button falls back to voice, which
                // now holds the uploaded bytes.
                voice = newBtye;
                //播放时修改为新录制的clip
                newClip = null;
                newBtye = null;
                GED.Singleton.ED.dispatchEvent(101031, voice);
                onClose();
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow("上传录音失败~", 2.0f);
            }
            return;
        }

    }

    protected override void onShow()
    {
        base.onShow();
        // The parameter is the current voice as a byte array; any other type leaves voice as it
        // was.
        if (mWinParam != null && mWinParam is byte[])
        {
            voice = mWinParam as byte[];
        }
        init();
    }

    void init()
    {
        //判断用户是否有语音文件，   没有语音文件，则弹出录音窗口时，弹出提示
        if (voice == null)
        {
            PublicWindowManager.Singleton.openTipWindow("还没有自己的语音介绍哦~点击录音上传吧", 2.0f);
           
        }

        //播放自己的语音，没有语音则显示为灰
        mBtnPlay.interactable = !(voice == null);


        // Each opening resets for a fresh take: the end button is hidden and push stays disabled
        // until a recording is stopped. Device detection runs only when permission is granted, and
        // onBtnRecordingClick checks permission first.
        mBtnEnd.gameObject.SetActive(false);
        mBtnPush.interactable = false;
        if (Application.HasUserAuthorization(UserAuthorization.Microphone))
        {
            isHaveMicroPhonePermission = true;

            if (Microphone.devices.Length > 0)
            {
                isHaveMicroPhone = true;
            }
            else
            {
                isHaveMicroPhone = false;
            }
        }
        else
        {
            isHaveMicroPhonePermission = false;
        }
        mCom_Slider.value = 0;
        setText(mTxtTime, string.Format("{0}:{1}", 0, 0));
    }
    void onBtnPlayClick()
    {
        // Play prefers the fresh take, which needs both newClip and newBtye to be set; otherwise
        // the stored voice bytes are played through playServiceVoice.
        if (newClip == null || newBtye == null)
        {
            if (voice == null)
            {
                PublicWindowManager.Singleton.openTipWindow("没有录音文件~", 2.0f);
            }
            SingletonBehaviour<AudioManager>.Singleton.playServiceVoice(voice);
        }
        else
        {
            SingletonBehaviour<AudioManager>.Singleton.playChatVoice(newClip);
        }
    }
    void onBtnRecordingClick()
    {
        if (!isHaveMicroPhonePermission)
        {
            PublicWindowManager.Singleton.openTipWindow("没有麦克风权限~", 2.0f);
            return;
        }

        if (!isHaveMicroPhone)
        {
            PublicWindowManager.Singleton.openTipWindow("没有检测到麦克风~", 2.0f);
            return;
        }

        setText(mTxtTime, string.Format("{0}:{1}", 0, 0));
        mCom_Slider.value = 0;
        // startRecord gates onUpdate, and startTime is the base for the elapsed time shown on
        // screen and for the 10-second auto stop.
        startRecord = true;
        startTime = TimeUtils.currentMilliseconds();
        mBtnPush.interactable = false; // 当点击录音的时候  将上传按钮设为不可点击
        mBtnEnd.gameObject.SetActive(true);
        mBtnRecording.gameObject.SetActive(false);
        SingletonBehaviourTemp<SpeakManager>.Singleton.StartSpeak(recordEnd);
    }
    void onBtnEndClick()
    {
        // Stopping re-enables push and swaps the end button back for the record button; the take
        // itself reaches the window through recordEnd, the callback passed to StartSpeak.
        SingletonBehaviourTemp<SpeakManager>.Singleton.StopSpeak();
        mBtnPush.interactable = true;
        mBtnEnd.gameObject.SetActive(false);
        mBtnRecording.gameObject.SetActive(true);
        startRecord = false;
    }
    private void onBtnCloseClick()
    {
        if (startRecord)
        {
            // The take goes with the window, so nothing is called back into it.
            SingletonBehaviourTemp<SpeakManager>.Singleton.AddEvent(null);
            // onBtnEndClick stops the microphone and clears startRecord before the window closes.
            onBtnEndClick();
        }
        onClose();
    }
    void onBtnPushClick()  //上传
    {
        //判断有没有上传的音频  或者上传的音频与旧音频一样  则弹出提示
        if (newBtye == null || newBtye == PlayerInfo.Singleton.voice)
        {
            PublicWindowManager.Singleton.openTipWindow("本次未接收到新的录音~", 2.0f);
            return;
        }
        //判断当前录制的语音是否过长
        if (newClip.length > 11.0f)
        {
            PublicWindowManager.Singleton.openTipWindow("录音时间过长,上传失败~", 2.0f);
            return;
        }
        PlayerService.Singleton.reqPushVoiceData(newBtye);
    }

    void recordEnd(byte[] bts, AudioClip clip)
    {
        // Takes under 1 second are rejected and leave newBtye and newClip as they were; accepted
        // bytes are gzipped before they are kept for upload.
        if (clip.length < 1.0f)
        {
                PublicWindowManager.Singleton.openTipWindow("录音时间太短,录音失败~", 2.0f);
                return;
        }

        newBtye = GZip.zip(bts);
        newClip = clip;
        //可播放
        mBtnPlay.interactable = true;
    }


    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
        if (!startRecord) { return; }
        endTime = TimeUtils.currentMilliseconds();
        time = endTime - startTime;
        // Elapsed milliseconds are turned into seconds, and at 10 s the recording stops. The
        // slider maps 0 to 10000 ms onto 0 to 1; for example, 2500 ms shows "2.5" and sets the
        // slider to 0.25.
        if (time / 1000.0f >= 10.0f)
        {
            onBtnEndClick();
        }
        setText(mTxtTime, (time / 1000.0f).ToString("0.0"));
        mCom_Slider.value = time / 10000.0f;
    }

}
