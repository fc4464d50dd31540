using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// yields control of www's start to the WWWLoader
public class WWWLoader : SingletonTemplate<WWWLoader>
{

    //热更判定字段
    public const string UpdatePostfix = "_Update";//检测新包是否有更新
    /// <summary>
    /// This value contains UpdatePostfix as a substring, so ids tagged with either constant raise
    /// progress events in update.
    /// </summary>
    public const string hotUpdate = "_UpdateRes";//热更新下载

    public void addRequestUseSocketHttp(string url, int timeout, float processLen, Action<string> cmpCallback = null, Action failCallback = null)
    {
        // The new SocketHttp is not stored or started here.
        var tScokeHttp = new SocketHttp(timeout, cmpCallback, processLen, failCallback, url, null);
    }

    public void addRequest_New(string url, float timeout, Action<WWW> cmpCallback = null, Action timeOutCallback = null, Action failCallback = null)
    {
        // The bool argument selects the constructor that adds no cache-busting query and no
        // postfix.
        ZWWW www = new ZWWW(url, timeout, cmpCallback, timeOutCallback, failCallback, false);
        CoroutineManager.Singleton.startCoroutine(www.DownLoadCoroutine());
    }

    public void addRequestWithFilesize(string url, int fileSize, Action<WWW> cmpCallback = null, Action timeOutCallback = null, Action failCallback = null,string postfix="")
    {
        // The timeout scales with size: 5,120,000 divided by 51200 gives 100 seconds. Any size
        // below 1,536,000 is raised to the 30 second minimum.
        ZWWW www = new ZWWW(url, fileSize/51200f, cmpCallback, timeOutCallback, failCallback,postfix);
        CoroutineManager.Singleton.startCoroutine(www.DownLoadCoroutine());
    }

    public void addRequest(string url, float timeout, Action<WWW> cmpCallback = null, Action timeOutCallback = null, Action failCallback = null, string postfix = "")
    {
        // A string postfix picks the constructor that appends ?t= and the current ticks to the
        // URL, so every request URL differs.
        ZWWW www = new ZWWW(url, timeout, cmpCallback, timeOutCallback, failCallback, postfix);
        CoroutineManager.Singleton.startCoroutine(www.DownLoadCoroutine());
    }
    public void addRequest(string url, float timeout, Action<WWW> cmpCallback = null, Action timeOutCallback = null, Action failCallback = null)
    {
        ZWWW www = new ZWWW(url, timeout, cmpCallback, timeOutCallback, failCallback, false);
        CoroutineManager.Singleton.startCoroutine(www.DownLoadCoroutine());
    }
    
    public void addRequest(string url, float timeout, Action<WWW> cmpCallback, Action timeOutCallback, Action failCallback, Action<float> onProgress, string postfix)
    {
        // This constructor keeps the progress callback and postfix but adds no ticks query.
        ZWWW www = new ZWWW(url, timeout, cmpCallback, timeOutCallback, failCallback,onProgress, postfix);
        CoroutineManager.Singleton.startCoroutine(www.DownLoadCoroutine());
    }

    public void addRequestWithFilesize(string url, int fileSize, Action<WWW> cmpCallback, Action timeOutCallback, Action failCallback, Action<float> onProgress, string postfix)
    {
        ZWWW www = new ZWWW(url, fileSize/51200f, cmpCallback, timeOutCallback, failCallback, onProgress, postfix);
        CoroutineManager.Singleton.startCoroutine(www.DownLoadCoroutine());
    }

    //获取www读取的字符串值
    public String getWWWString(WWW www)
    {
        // Returns an empty string when nothing finished can be read. Call it inside the completion
        // callback, because the coroutine disposes the WWW right after.
        if (www == null || www.bytes == null || www.bytes.Length == 0 || !www.isDone)
        {
            return String.Empty;
        }
        return Tools.wwwBytesToString(www.bytes);
    }
    /// <summary>
    /// 下载内容
    /// </summary>
    public class ZWWW
    {
        //超时时间: 不低于 30s
        private float mTimeOut;
        private WWW mWWW;
        //已经过的时间
        private float mPassedTime;

        private Action<WWW> mCmpCallBack;
        private Action mTimeOutCB;
        private Action mFailCB;

        public string ID { get; private set; }
        private Action<float> monProgress;

        //记录下载进度
        private float mLastProgress;
        private float mLastHotProgress;

        public ZWWW(string url, float outTime, Action<WWW> cmpCallBack = null, Action timeOutCallBack = null, Action failCallback = null, string postfix = "")
        {
            url = url + "?t=" + DateTime.Now.Ticks;
            mWWW = new WWW(url);
            mFailCB = failCallback;
            mCmpCallBack = cmpCallBack;
            mTimeOutCB = timeOutCallBack;

            // Clamps the timeout: 10 becomes 30, while 45 stays 45.
            mTimeOut = outTime < 30 ? 30 : outTime;
            mPassedTime = 0;

            // The id is an IdAssginer number plus the postfix; update searches it for
            // UpdatePostfix.
            ID = IdAssginer.getId(IdAssginer.IdType.WWW).ToString() + postfix;


        }
        public ZWWW(string url, float outTime, Action<WWW> cmpCallBack = null, Action timeOutCallBack = null, Action failCallback = null, bool isTicks =false)
        {
            mWWW = new WWW(url);
            mFailCB = failCallback;
            mCmpCallBack = cmpCallBack;
            mTimeOutCB = timeOutCallBack;

            mTimeOut = outTime < 30 ? 30 : outTime;
            mPassedTime = 0;

            ID = IdAssginer.getId(IdAssginer.IdType.WWW).ToString();

        }


        public ZWWW(string url, float outTime, Action<WWW> cmpCallBack = null, Action timeOutCallBack = null, Action failCallback = null,Action<float> onProgress =null, string postfix = "")
        {
            mWWW = new WWW(url);
            mFailCB = failCallback;
            mCmpCallBack = cmpCallBack;
            mTimeOutCB = timeOutCallBack;

            mTimeOut = outTime < 30 ? 30 : outTime;
            mPassedTime = 0;

            ID = IdAssginer.getId(IdAssginer.IdType.WWW).ToString()+ postfix;
            monProgress = onProgress;
        }
  

        public void update(float deltaTime)
        {
            mPassedTime += deltaTime;
            if (ID.Contains(WWWLoader.UpdatePostfix))
            {
                // Sends the progress gained since the previous call. For example, progress 0.30
                // after 0.25 sends 0.05.
                float lenDataPrecent = mWWW.progress - mLastProgress;
                mLastProgress = mWWW.progress;
                Facade.GED.dispatchEvent(GameEvent.HOT_FIX_UPDATE_PROGRESS_AUTO, lenDataPrecent);
            }
            if (monProgress != null)
            {
                monProgress(mWWW.progress);
            }
        }

        public IEnumerator DownLoadCoroutine()
        {
            while (true)
            {
                // The error check comes before isDone, so a finished request with an error goes to
                // the fail callback, not the completion one.
                if (mWWW == null || !string.IsNullOrEmpty(mWWW.error))
                {
                    Debug.LogError("下载出错:" + mWWW.url + ": " + mWWW.error);

                    if (mFailCB != null)
                        mFailCB();

                    mWWW.Dispose();
                    mWWW = null;
                    yield break;
                }

                if (mWWW.isDone)
                {
                    if (mCmpCallBack != null)
                        mCmpCallBack(mWWW);

                    // Every exit disposes the WWW and sets it to null, so its data must be used
                    // inside the callback.
                    mWWW.Dispose();
                    mWWW = null;

                    yield break;
                }
                // Time.deltaTime is scaled game time, so the timeout counts scaled time. Progress
                // is reported only on frames that neither failed nor finished.
                update(Time.deltaTime);
                if (mTimeOut <= mPassedTime)
                {
                    Debug.LogError(mWWW.url + ": 连接超时了, mTimeOut:" + mTimeOut + ",mPassedTime:" + mPassedTime);

                    if (mTimeOutCB != null)
                        mTimeOutCB();

                    mWWW.Dispose();
                    mWWW = null;

                    yield break;
                }

                // Waits one frame before checking again.
                yield return null;
            }
        }

    }
}
