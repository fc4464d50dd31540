/*
 * Records speech from the default microphone for at most a configured number of seconds. It turns
 * the clip into one byte per sample and hands the bytes and the clip to the callback set by
 * StartSpeak. The reverse path unzips received bytes with GZip and rebuilds a mono clip at the
 * same rate.
 */
using UnityEngine;
using System;

/// <summary>
/// 说话管理器:介绍麦克风，转换成数据
/// </summary>
public class SpeakManager : SingletonBehaviourTemp<SpeakManager>
{
    /// <summary>
    /// 录音频率 越高越清晰
    /// </summary>
    private const int FREQUENCY = 16500;
    /// <summary>
    /// 录完后的声音Callback
    /// </summary>
    public delegate void ByteDdlegate(byte[] bts, AudioClip clip);
    private ByteDdlegate audioByteEvent;
    /// <summary>
    /// 声音值转AudioClip
    /// </summary>
    /// <param name="data">数据</param>
    /// <returns></returns>
    public AudioClip BytesToAudioClip(byte[] data)
    {
        // Expects GZip-compressed input, while AudioClipToBytes itself returns uncompressed bytes.
        var newData = GZip.unzip(data);
        return BytesToAudioClip(newData, 1, FREQUENCY, 1.0f);
    }

    /// <summary>
    /// AudioClip转声音值
    /// </summary>
    /// <param name="clip"></param>
    /// <returns></returns>
    public byte[] AudioClipToBytes(AudioClip clip)
    {
        float[] data = new float[clip.samples * clip.channels];
        clip.GetData(data, 0);
        byte[] bts = new byte[clip.samples * clip.channels];
        for (int i = 0; i < data.Length; ++i)
        {
            // Maps a float sample to 0..255 around 127. A sample of 0.5 becomes 64+127=191, -1.0
            // becomes -1 and is clamped to 0, and 1.0 becomes 255.
            var floatNum = data[i] * 128.0f;
            var number = Mathf.RoundToInt(floatNum);
            number += 127;
            if (number < 0)
            {
                number = 0;
            }
            if (number > 255)
            {
                number = 255;
            }
            bts[i] = (byte)(number);
        }
        return bts;
    }

    /// <summary>
    /// 开始录制说话
    /// </summary>
    /// <param name="endRecordCallBack"></param>
    public void StartSpeak(ByteDdlegate endRecordCallBack )
    {
        stopSpeak = false;
        // The recording length in seconds comes from global config entry 1039.
        int seconds = BeanFactory.getGlobalBean(1039).t_int_param;
        StartCoroutine(Run(seconds));
        // Replaces any earlier callback rather than adding one. It is read only when recording
        // ends, so setting it after the coroutine starts still works.
        AddEvent(endRecordCallBack);
    }

    public void StopSpeak()
    {
        stopSpeak = true;
    }

    public void AddEvent(ByteDdlegate audioByteEvent)
    {
        this.audioByteEvent = audioByteEvent;
    }


    private bool stopSpeak;

    /// <summary>
    /// 将字节集转换成AudioClip
    /// </summary>
    /// <param name="data">数据</param>
    /// <param name="channels">声道数</param>
    /// <param name="frequency">每秒声音信号采样的频率。该频率越高，声音质量越好。</param>
    /// <param name="gain">增益</param>
    /// <returns></returns>
    private AudioClip BytesToAudioClip(byte[] data, int channels, int frequency, float gain)
    {
        float[] fData = new float[data.Length];
        for (int i = 0; i < fData.Length; ++i)
        {
            int num = data[i];
            // Reverses the encoding: byte 191 gives 64/128 = 0.5, which gain then scales.
            num -= 127;
            fData[i] = num / 128.0f * gain;
        }
        AudioClip clip = AudioClip.Create("clip", fData.Length, channels, frequency, false);
        clip.SetData(fData, 0);
        return clip;
    }

    /// <summary>
    /// 运行
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    private System.Collections.IEnumerator Run(int seconds)
    {
        AudioClip ac = null;
        try
        {
            // A null device picks the default microphone. The clip does not loop and holds the
            // given seconds at FREQUENCY. If Start throws, the error is logged and the wait below
            // still runs before the null check.
            ac = Microphone.Start(null, false, seconds, FREQUENCY);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }

        float timer = Time.time;
        // Waits frame by frame until the time limit passes or StopSpeak sets the flag.
        while (seconds >= Time.time - timer && !stopSpeak)
        {
            yield return new WaitForEndOfFrame();
        }
        Microphone.End(null);
        if (ac == null)
        {
            Debug.LogError("AudioClip Is Null");
            yield break;
        }
        EndSpeak(ac);
    }

    /// <summary>
    /// 结束说话，生成字面量数据
    /// </summary>
    /// <param name="ac"></param>
    private void EndSpeak(AudioClip ac)
    {
        // Without a callback the recording is dropped without conversion.
        if (audioByteEvent == null) return;
        var data = AudioClipToBytes(ac);
        audioByteEvent(data, ac);
    }
}
