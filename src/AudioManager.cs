/*
 * Plays game audio from one component: looping background music on its own AudioSource, voices on
 * pooled child objects tracked by ids from IdAssginer, chat voice on a kept source that lowers the
 * music, and hero-avatar clicks on another kept source. Clips come from AudioAssetManager by
 * integer id, and a missing clip is logged and not played. Pooled objects are inactive while idle.
 * While playing they sit in audioPlayeringMap, and when finished or removed they go back to a
 * stack capped at eight, with extras destroyed. Volumes are read once from PlayerLocalSetting in
 * Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 游戏音频管理器，播放音频资源通过IdAssigner分配id
/// 目前分为五类音频：背景音乐，音效，语音，专属（头像点击），聊天 
/// </summary>
public class AudioManager : SingletonBehaviour<AudioManager>
{
    [HideInInspector]
    public AudioSource bgmAudio;//播放背景

    private AudioSource chatAudio;//语音消息音频
    /// <summary>
    /// -1 means the music is not lowered; any value of 0 or more is the music volume to put back
    /// when chat audio ends or is stopped.
    /// </summary>
    private float bgmVolumeBeforeChat = -1;//聊天语音前的背景音量
    private AudioSource heroAudio;//头像音频播放 

    [HideInInspector]
    public float otherAudioVolume = 0;

    /// <summary>
    /// -1 when no music has started; playBgmVoice skips a request whose id equals this, so the same
    /// track is not restarted.
    /// </summary>
    private int bgmId = -1;//当前播放的背景音乐id

    /// <summary>
    /// When false, playBgmVoice still assigns the clip but does not start it and leaves bgmId
    /// unchanged.
    /// </summary>
    public bool bgmSwich = true;//背景音乐开关
    /// <summary>
    /// When false, playVoice returns -1 without playing; the chat and hero sources ignore this
    /// flag.
    /// </summary>
    public bool VoiceSwich = true;//语音开关

    /// <summary>
    /// 分为两类：正在播放的音频集合，音频池
    /// 索引：audioId vs audioObj
    /// </summary>
    private Dictionary<long, GameObject> audioPlayeringMap;//正在播放的游戏中创建音效对象
    private Stack<GameObject> audioPool;//创建音效对象后，播放结束将其放入栈中
    /// <summary>
    /// Idle objects returned beyond this count are destroyed instead of kept.
    /// </summary>
    private int audioPoolMaxCount = 8;//音频池可容量

    public override void Awake()
    {
        base.Awake();

        audioPlayeringMap = new Dictionary<long, GameObject>();
        audioPool = new Stack<GameObject>();

        // The music source lives on the manager's own object and loops; initializeData sets its
        // volume, so it must run after this line.
        bgmAudio = getOrAddComponent<AudioSource>();
        bgmAudio.loop = true;

        initializeData();
    }

    /// <summary>
    /// 初始化话音频数值大小
    /// </summary>
    private void initializeData() {
        // Each setting is a string. An empty or missing value gives full volume, and a value
        // outside 0..1 such as 1.5 also falls back to 1.0. Otherwise the parsed value is used, and
        // text that is not a number makes float.Parse throw.
        if(string.IsNullOrEmpty(PlayerLocalSetting.Singleton.getData("SoundVolume")))
        {
            otherAudioVolume = 1.0f;
        }
        else
        {
            if(float.Parse(PlayerLocalSetting.Singleton.getData("SoundVolume"))>1.0f || float.Parse(PlayerLocalSetting.Singleton.getData("SoundVolume")) < 0.0f)
            {
                otherAudioVolume = 1.0f;
            }
            else
            {
                otherAudioVolume = float.Parse(PlayerLocalSetting.Singleton.getData("SoundVolume"));
            }
        }


        // Same rule for music volume, applied straight to bgmAudio.
        if(string.IsNullOrEmpty(PlayerLocalSetting.Singleton.getData("BGMVolume")))
        {
            bgmAudio.volume = 1.0f;
        }
        else
        {
            if(float.Parse(PlayerLocalSetting.Singleton.getData("BGMVolume"))>1.0f|| float.Parse(PlayerLocalSetting.Singleton.getData("BGMVolume")) < 0.0f)
            {
                bgmAudio.volume = 1.0f;
            }
            else
            {
                bgmAudio.volume = float.Parse(PlayerLocalSetting.Singleton.getData("BGMVolume"));
            }
            
        }
    }

    /// <summary>
    /// 获取当前正在播放的音频
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private GameObject getAudioPlayed(long id)
    {
        // Returns null for unknown ids, including ids already removed and the -1 that a failed
        // play returns.
        if (audioPlayeringMap.ContainsKey(id))
        {
            return audioPlayeringMap[id];
        }

        return null;
    }

    /// <summary>
    /// 移除当前播放的音频
    /// </summary>
    /// <param name="id"></param>
    private void removePlayingObj(long id)
    {
        if (audioPlayeringMap.ContainsKey(id))
        {
            audioPlayeringMap.Remove(id);
        }
    }

    /// <summary>
    /// 判断当前音效是否播放
    /// </summary>
    /// <param name="clip"></param>
    /// <returns></returns>
    private bool clipIsPlaying(AudioClip clip)
    {
        // Scans only pooled objects that are playing; the chat, hero and music sources are not in
        // the map.
        foreach (var item in audioPlayeringMap.Values)
        {
            if (item.GetComponent<AudioSource>().clip == clip)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 若音频管理池中没有创建的ID时，新建
    /// </summary>
    private GameObject createAudioObjAddAudioSource()
    {
        // New objects are parented under TransformExt with local values kept, get a source that
        // does not play on awake, and start inactive like pooled ones.
        GameObject audioPlayer = new GameObject("AudioTemp");
        audioPlayer.transform.SetParent(TransformExt, false);
        AudioSource source = audioPlayer.AddComponent<AudioSource>();
        source.playOnAwake = false;

        audioPlayer.SetActive(false);
        return audioPlayer;
    }

    /// <summary>
    /// 从音频管理池获取一个指定ID，若存在获取，不存在新建
    /// </summary>
    /// <returns></returns>
    private GameObject getTempAudioSourceFromPool()
    {
        GameObject n = null;
        //清理音频池有无多余存在
        if (audioPool.Count != 0)
        {
            // A popped entry that compares equal to null, such as a destroyed object, is replaced
            // by a new one below.
            n = audioPool.Pop();
        }
        //重新创建ID
        if (n == null)
        {
            n = createAudioObjAddAudioSource();
        }
        return n;
    }

    /// <summary>
    /// 将不再被使用的id对象吸入音频池
    /// </summary>
    /// <param name="objAudio"></param>
    private void addTeapAudioToPool(GameObject objAudio)
    {
        // Deactivating the object also stops any playback on its source.
        objAudio.SetActive(false);
        //若当前音频池不超过音频池最大容量，则将其吸入音频池， 若超过，则将多余的id摧毁
        if (audioPool.Count < audioPoolMaxCount)
        {
            // Example: with 8 objects already pooled, a ninth returned object is destroyed.
            audioPool.Push(objAudio);
        }
        else
        {
            Destroy(objAudio);
        }
    }

    //======================================================================================================================
    /// <summary>
    /// 移除audio
    /// </summary>
    /// <param name="id">audio id</param>
    public void removeAudioClip(long id)
    {
        // Ids that are unknown or whose object is inactive are ignored, so a second call for the
        // same id has no further effect.
        var obj = getAudioPlayed(id);
        //若已经被销毁或者已经不激活，则返回
        if (obj == null || obj.activeSelf == false)
        {
            return;
        }
        //移除正在播放的音效消息
        removePlayingObj(id);
        //将被停止音频的对象放入对象池
        var audioSource = obj.getComponent<AudioSource>();
        if (audioSource != null)
        {
            // Clearing the clip stops a pooled object from keeping the asset or matching in
            // clipIsPlaying.
            audioSource.clip = null;
        }

        addTeapAudioToPool(obj);
    }

    /// <summary>
    /// 增加emite顶点监听
    /// </summary>
    /// <param name="obj"></param>
    public void addAudioListener(GameObject obj = null)
    {
        // Camera.main must exist, since its transform is read before obj is checked.
        var c = Camera.main;

        var emitObj = c.transform.GetComponent<AudioListener>();

        // With no target, a listener is ensured on the manager and the camera's listener is left
        // alone; with a target, the camera's listener is destroyed first.
        if (obj == null)
        {
            getOrAddComponent<AudioListener>();
        }
        else
        {
            if (emitObj != null)
            {
                GameObject.Destroy(emitObj);
            }
            obj.AddComponent<AudioListener>();
        }
    }

    /// <summary>
    /// 播放语音, 播放语音后，返回audioId，可在此id善后重置语音播放
    /// </summary>
    /// <param name="voiceId"></param>
    /// <param name="loop"></param>
    /// <returns></returns>
    public long playVoice(int voiceId,bool loop = false, Vector3? position = null, Transform parent = null, Action playEnd = null)
    {
        //关闭语音不播放语音特效
        if (VoiceSwich == false)
        {
            return -1;
        }

        if (string.IsNullOrEmpty(name))
        {
            return -1;
        }

        var clip = getClipByName(voiceId);

        if (clip == null)
        {
            return -1;
        }
        //创建一个语音对象
        var audioPlayer = getTempAudioSourceFromPool();
        var audio = audioPlayer.getOrAddComponent<AudioSource>();
        audio.loop = loop;
        audio.clip = clip;
        //若语音播放有设立坐标，则通过语音的position判断是否在emitListener范围内
        if (position != null)
        {
            // SetParent below passes false, so it keeps the object's local position, rotation and
            // scale, not its world placement.
            audioPlayer.transform.position = (Vector3)position;
        }
        if (parent)
        {
            //使语音对象跟着父对象运动
            audioPlayer.transform.SetParent(parent, false);
        }
        audioPlayer.SetActive(true);
        audio.enabled = true;
        // The volume is read once at start, so later changes to otherAudioVolume do not reach
        // voices already playing.
        audio.volume =  otherAudioVolume;
        //添加音频名与id的mapping关系,为关闭正在播放的音频做准备
        audio.Play();
        // The id is allocated only after playback starts; removeAudioClip and the delayed cleanup
        // look the object up by it.
        long audioId = IdAssginer.getId(IdAssginer.IdType.Audio);
        audioPlayeringMap.Add(audioId, audioPlayer);
        //语音播放完成后，将正在播放的语音id吸入audio pool
        if (loop == false)
        {
            Action callback = delegate
            {
                //语音播放完，则将其加入音频池
                delayRemoveClipAndAddToPool(audioId,0.2f);
                if (playEnd != null)
                {
                    playEnd();
                }
            };
            // Example: a 3.4 s clip runs the callback at 3.4 s. The cleanup then checks again
            // every 0.2 s until the source stops, and playEnd runs right after that first check.
            delayCall(audio.clip.length, callback);
        }

        return audioId;
    }

    /// <summary>
    /// 播放聊天语音
    /// 聊天语音比较特殊，在切换聊天的时候，要终止语音播放
    /// 所以单独拿出一个AudioSource来播放，只播放背景音乐缩小版本，
    /// 不销毁该对象, 播放聊天的时候，把背景音乐缩小
    /// </summary>
    /// <param name="clip">语音对应的audioClip</param>
    public void playChatVoice(AudioClip clip)
    {
        if (clip == null)
        {
            return;
        }

        // Only the first of several overlapping chat clips records the music volume, so
        // back-to-back clips restore the first level and not the lowered 0.3.
        if (bgmVolumeBeforeChat < 0)
        {
            bgmVolumeBeforeChat = bgmAudio.volume;
        }
        bgmAudio.volume = 0.3f;

        // The chat source is taken from the pool once and kept; it is never returned or tracked by
        // id.
        if (chatAudio == null)
        {
            var po = getTempAudioSourceFromPool();
            po.SetActive(true);
            chatAudio = po.getOrAddComponent<AudioSource>();
        }

        chatAudio.clip = clip;
        chatAudio.Play();
        // Music is restored only if this clip is still the current one, so an earlier clip's timer
        // cannot lift the lowering while a newer clip plays.
        delayCall(clip.length, delegate
        {
            if (chatAudio != null && chatAudio.clip == clip)
            {
                restoreBgmVolume();
            }
        });

    }

    /// <summary>
    /// 终止正在播放的聊天语音
    /// </summary>
    public void stopChatAudioPlay()
    {
        if (chatAudio == null)
        {
            return;
        }

        if (chatAudio.isPlaying)
        {
            chatAudio.Stop();
        }
        // Music is restored even when nothing was playing, and restoreBgmVolume does nothing if no
        // level was saved.
        restoreBgmVolume();
    }

    private void restoreBgmVolume()
    {
        if (bgmVolumeBeforeChat >= 0)
        {
            bgmAudio.volume = bgmVolumeBeforeChat;
            // Resetting to -1 makes a second restore a no-op.
            bgmVolumeBeforeChat = -1;
        }
    }

    /// <summary>
    /// 播放玩家头像点击语音
    /// </summary>
    /// <param name="voiceId"></param>
    public void playHeroShowVoice(int voiceId)
    {
        // One reused source, so a new click replaces the current clip instead of overlapping it;
        // VoiceSwich is not checked.
        if (heroAudio == null)
        {
            var tempPlayer = getTempAudioSourceFromPool();
            tempPlayer.SetActive(true);
            heroAudio = tempPlayer.getOrAddComponent<AudioSource>();
        }

        var clip = getClipByName(voiceId);

        if (clip == null)
        {
            return;
        }

        heroAudio.clip = clip;
        heroAudio.volume = otherAudioVolume;
        heroAudio.loop = false;
        heroAudio.Play();
    }

    /// <summary>
    /// 播放客服声音
    /// </summary>
    /// <param name="data"></param>
    public void playServiceVoice(byte[] data)
    {
        // SpeakManager converts the bytes, and the result goes through the chat path, so it lowers
        // the music too; playChatVoice ignores a null clip.
        var clip = SpeakManager.Singleton.BytesToAudioClip(data);
        playChatVoice(clip);
    }

    public void loadClipBeforeLoadScene(int id)
    {
        // Fetches the clip and discards it, so any loading AudioAssetManager does happens now.
        getClipByName(id);
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void playBgmVoice(int id)
    {
        if (isPlayBgmVoice(id))
        {
            return;
        }

        bgmAudio.clip = getClipByName(id);

        // bgmId changes only when playback really starts, so with music off a later call with the
        // same id tries again.
        if (bgmSwich == true && bgmAudio.clip != null)
        {
            bgmAudio.Play();
            bgmId = id;
        }


    }

    public bool isPlayBgmVoice(int id)
    {
        if (bgmId == id)
        {
            return true;
        }

        return false;
    }

    public void stopBgmVoice()
    {
        bgmAudio.Stop();
        // Clearing bgmId lets the next playBgmVoice start even the same track.
        bgmId = -1;
    }

    /// <summary>
    /// 停止所有语音播放
    /// </summary>
    public void stopMapAudioVoice()
    {
        // Stops playback but leaves objects active and in the map. Pending cleanup checks for
        // non-looping voices then see isPlaying false and return them to the pool, while looping
        // ones stay until removeAudioClip.
        foreach (var item in audioPlayeringMap.Values)
        {
            var items = item.transform.GetComponent<AudioSource>();
            if (items == null)
            {
                continue;
            }
            if (items.isPlaying)
            {
                items.Stop();
            }
        }
    }

    /// <summary>
    /// 获取音频的AudioClip
    /// </summary>
    /// <param name="audioId"></param>
    /// <returns></returns>
    private AudioClip getClipByName(int audioId)
    {
        // A missing clip is logged with its numeric id and null is returned for callers to check.
        AudioClip audio = SingletonTemplate<AudioAssetManager>.Singleton.GetAudioClip(audioId);
        if (audio != null)
        {
            return audio;
        }

        Logger.err("音频文件没找到,文件名:" + audioId);

        return null;
    }

    /// <summary>
    /// 善后语音播放已经结束的播放对象
    /// </summary>
    /// <param name="id"></param>
    /// <param name="delayTime"></param>
    private void delayRemoveClipAndAddToPool(long id, float delayTime = 0.2f)
    {
        var obj = getAudioPlayed(id);
        //若已经被销毁或者已经不激活，则返回
        if (obj == null || obj.activeSelf == false)
        {
            return;
        }
        //若语音已经播放完，则将语音移出对象池
        var audio = obj.GetComponent<AudioSource>();
        // Polls isPlaying: each pass schedules the next through delayCall until the source stops
        // or the object is gone or inactive.
        if (audio.isPlaying == false)
        {
            removeAudioClip(id);
        }
        else //若没有播放完，延时后继续检查是否播放完
        {
            delayCall(delayTime, delegate
            {
                delayRemoveClipAndAddToPool(id, delayTime);
            });
        }
    }
}
