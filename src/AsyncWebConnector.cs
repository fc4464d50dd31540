/*
 * Sends HTTP GET requests asynchronously and reports each result to an optional caller callback as
 * a response string plus a RequestError. addRequest builds an AsyncRequest, stores it in mRequests
 * under its id as a string, and starts BeginGetResponse with requestFinish as the completion
 * callback. When a timeout is given, it also registers a thread-pool wait that calls
 * timeoutCallback. The two callbacks can run on threads other than the caller's. mIsTimeout and a
 * nulled mWebRequest let requestFinish skip a request that was already timed out and disposed.
 * Both paths end by disposing the request and removing it from mRequests.
 */
using System;
using System.Net;
using System.Threading;
using System.IO;


public class AsyncWebConnector
{
    /// <summary>
    /// Success only comes from a 200 OK response whose body was read. TimeOut only comes from
    /// timeoutCallback. Failed covers every other outcome.
    /// </summary>
    public enum RequestError
    {
        Success,
        TimeOut,
        Failed
    }
    
    /// <summary>
    /// Per-request state shared by addRequest, timeoutCallback and requestFinish, which arrives as
    /// the async state object.
    /// </summary>
    public class AsyncRequest
    {
        public long mId { get; private set; }
        public HttpWebRequest mWebRequest { get; private set; }
        /// <summary>
        /// Set by addRequest after BeginGetResponse returns; dispose needs it to unregister the
        /// timeout wait.
        /// </summary>
        public IAsyncResult mResult { get; set; }
        public Action<String, RequestError> mCallback { get; private set; }
        public RegisteredWaitHandle mWaitHandle { get; set; }
        /// <summary>
        /// Set before dispose in timeoutCallback, so a completion that fires afterwards, including
        /// one caused by Abort, returns without calling the callback again.
        /// </summary>
        public bool mIsTimeout { get; set; }
        
        static HttpWebRequest CreateWebRequest(string uriStr)
        {
            Uri uri = new Uri(uriStr, UriKind.Absolute);
            Type type = Type.GetType("System.Net.HttpRequestCreator, System, Version=4.0.0.0,Culture=neutral, PublicKeyToken=b77a5c561934e089");
	        IWebRequestCreate webRequestCreate = Activator.CreateInstance(type, true) as IWebRequestCreate;
            return webRequestCreate.Create(uri) as HttpWebRequest;
        }
        
        /// <summary>
        /// timeout is in seconds and is converted to milliseconds, so the default of 10 becomes
        /// 10000. HttpWebRequest.Timeout does not govern BeginGetResponse, so the timeout for the
        /// response itself comes from the wait registered in addRequest.
        /// </summary>
        public AsyncRequest(string url, int timeout, Action<String, RequestError> callback)
        {
            mId = IdAssginer.getId(IdAssginer.IdType.AsyncHttpId);
            mWebRequest = WebRequest.Create(url) as HttpWebRequest;
            mWebRequest.Timeout = timeout * 1000;
            mWebRequest.ReadWriteTimeout = timeout * 1000;
            mWebRequest.KeepAlive = true;
            mWebRequest.Method = "GET";
            // A null proxy sends the request directly and skips proxy detection.
            mWebRequest.Proxy = null;
            mWebRequest.AllowWriteStreamBuffering = false;
            mWaitHandle = null;
            mResult = null;
            mIsTimeout = false;
            mCallback = callback;
        }

        /// <summary>
        /// Each step is guarded by a null check and nulls its field, so a second call does nothing.
        /// A null mWebRequest afterwards marks the request as finished for addRequest and
        /// requestFinish.
        /// </summary>
        public void dispose()
        {
            if(mWaitHandle != null)
            {
                if(mResult != null)
                {
                    mWaitHandle.Unregister(mResult.AsyncWaitHandle);
                    mWaitHandle = null;
                }
            }
            
            if(mWebRequest != null)
            {
                // Aborting a pending request completes its BeginGetResponse callback;
                // requestFinish then returns early.
                mWebRequest.Abort();
                mWebRequest = null;
            }

            if(mCallback != null)
            {
                mCallback = null;
            }
        }
    }

    /// <summary>
    /// Keyed by mId.ToString(). An entry lives from addRequest until timeoutCallback or
    /// requestFinish removes it.
    /// </summary>
    private Map<String,AsyncRequest> mRequests;
    public AsyncWebConnector()    
    {
        mRequests = new Map<String, AsyncRequest>();
        // These settings are process-wide and also affect requests created elsewhere.
        WebRequest.DefaultWebProxy = null;
        System.Net.WebRequest.DefaultWebProxy = null;
        // Raises the per-host connection limit so parallel requests are not queued behind the
        // default limit. Disabling Nagle and Expect: 100-Continue avoids delays on small requests.
        ServicePointManager.DefaultConnectionLimit = 100;
        ServicePointManager.UseNagleAlgorithm = false;
        ServicePointManager.Expect100Continue = false;
    }
    
    /// <summary>
    /// Returns the request id. timeOut is in seconds; 0 registers no wait, so no timeout callback
    /// can occur.
    /// </summary>
    public long addRequest(String url, int timeOut = 10, Action<String, RequestError> callback = null)
    {
        AsyncRequest httpRequest = new AsyncRequest(url, timeOut, callback);
        // Added before the request starts, so a fast completion's remove call finds the entry.
        mRequests.add(httpRequest.mId.ToString(), httpRequest);
        httpRequest.mResult = httpRequest.mWebRequest.BeginGetResponse(new AsyncCallback(requestFinish), httpRequest);
        if(timeOut != 0)
        {
            // With executeOnlyOnce false the wait stays registered until dispose unregisters it.
            // For example, timeOut 10 gives a 10000 ms wait.
            httpRequest.mWaitHandle = ThreadPool.RegisterWaitForSingleObject(httpRequest.mResult.AsyncWaitHandle, new WaitOrTimerCallback(timeoutCallback),httpRequest, timeOut * 1000, false);
            // If requestFinish already ran, its dispose saw a null mWaitHandle and left the new
            // registration in place; disposing again unregisters it.
            if(httpRequest.mWebRequest == null)
            {
                httpRequest.dispose();
            }
        }
        return httpRequest.mId;
    }
    
    /// <summary>
    /// timedOut is false when the async handle is signalled by completion; that case is left to
    /// requestFinish.
    /// </summary>
    private void timeoutCallback(object state, bool timedOut)
    {
        if(timedOut)
        {
            AsyncRequest httpRequest = state as AsyncRequest;
            if(httpRequest != null)
            {
                httpRequest.mIsTimeout = true;
                Logger.log2File("请求超时： " + httpRequest.mWebRequest.RequestUri.ToString(), Thread.CurrentThread.ManagedThreadId);
                if(httpRequest.mCallback != null)
                {
                    httpRequest.mCallback(string.Empty, RequestError.TimeOut);
                }
                httpRequest.dispose();
                mRequests.remove(httpRequest.mId.ToString());
            }
        }
    }
    
    /// <summary>
    /// Returns early for timed-out or disposed requests. Otherwise it reads the whole body only on
    /// 200 OK. Any other status, exception or incomplete result yields Failed with an empty string.
    /// </summary>
    private void requestFinish(IAsyncResult ar)
    {
        Logger.log2File("请求完成!!!!!!!!!!!!!", 999);
        RequestError error = RequestError.Failed;
        string responseString = string.Empty;
        
        AsyncRequest httpRequest = ar.AsyncState as AsyncRequest;
        if(httpRequest.mIsTimeout || null == httpRequest.mWebRequest)
        {
            return;
        }
        
        if (ar.IsCompleted)
        {
            HttpWebResponse response = null;
            StreamReader stream = null;
            try
            {
                // EndGetResponse throws a WebException for error statuses such as 404, so those
                // reach the catch block rather than the else branch.
                response = httpRequest.mWebRequest.EndGetResponse(ar) as HttpWebResponse;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    stream = new StreamReader(response.GetResponseStream());
                    responseString = stream.ReadToEnd();
                    error = RequestError.Success;
                }
                else
                {
                    Logger.log2File("Http请求返回失败: [" + httpRequest.mWebRequest.RequestUri +"][" + response.StatusCode + "]", Thread.CurrentThread.ManagedThreadId);
                }
            }
            catch (Exception e)
            {
                Logger.log2File("Http请求异常：[" + httpRequest.mWebRequest.RequestUri + "]" + e.ToString(), Thread.CurrentThread.ManagedThreadId);
            }
 
            // Runs whether or not reading succeeded, so the connection is released even after an
            // exception.
            if (response != null)
            {
                response.Close();
            }
 
            if (stream != null)
            {
                stream.Close();
            }
        }
        else
        {
            Logger.log2File("http请求未完成: [" + httpRequest.mWebRequest.RequestUri + "]", Thread.CurrentThread.ManagedThreadId);
        }
        
        if(httpRequest.mCallback != null)
        {
            httpRequest.mCallback(responseString, error);
            httpRequest.dispose();
        }
        
        if(httpRequest != null)
        {
            httpRequest.dispose();
        }

        mRequests.remove(httpRequest.mId.ToString());
    }
    
    public void cancelRequest(long id)
    {
 
    }
    
    public void cancelAllRequest()
    {
        
    }
}
