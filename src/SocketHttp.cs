/*
 * Downloads the body of a URL as UTF-8 text off the main thread and reports back through a
 * coroutine. The constructor starts run, which launches get on the thread pool and polls it once
 * per frame, turning the shared byte count into progress. When the task ends, run calls either the
 * fail callback or, after a final progress of 1, the completion callback.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// An HTTP GET that starts when it is made. The body is read on a background task; progress
/// (bytes read over processLen, at most 1), completion with the body text, and failure or timeout
/// (timeout in seconds) are reported on the main thread.
/// </summary>
public class SocketHttp
{
    /// <summary>
    /// One static HttpClient serves every request, so all instances share its connections.
    /// </summary>
    private static readonly HttpClient client = new HttpClient();

    private int mTimeout;
    private float mProcessLen;
    private string mUrl;
    private Action<string> mCmpCallback;
    private Action mFailCallback;
    private Action<float> mProgressCallback;
    private long mReceived;

    public SocketHttp(int timeout, Action<string> cmpCallback, float processLen, Action failCallback, string url, Action<float> progressCallback)
    {
        mTimeout = timeout;
        mCmpCallback = cmpCallback;
        mProcessLen = processLen;
        mFailCallback = failCallback;
        mUrl = url;
        mProgressCallback = progressCallback;
        CoroutineManager.Singleton.startCoroutine(run());
    }

    private IEnumerator run()
    {
        // The timeout covers the headers and the whole body read, because the same token reaches
        // every await in get.
        CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(mTimeout));
        Task<string> task = Task.Run(() => get(cts.Token));
        while (!task.IsCompleted)
        {
            if (mProgressCallback != null && mProcessLen > 0)
            {
                // mReceived is written by the background read loop, hence Interlocked on both
                // sides. With processLen 1000, 250 bytes read reports 0.25, and 1500 bytes is
                // clamped to 1.
                mProgressCallback(Math.Min(1f, Interlocked.Read(ref mReceived) / mProcessLen));
            }
            yield return null;
        }
        // A network error, a non-success status thrown by EnsureSuccessStatusCode, and the
        // timeout's cancellation all end up here.
        if (task.Status != TaskStatus.RanToCompletion)
        {
            Logger.wrn("SocketHttp failed: " + mUrl);
            if (mFailCallback != null)
            {
                mFailCallback();
            }
            yield break;
        }
        if (mProgressCallback != null)
        {
            mProgressCallback(1f);
        }
        if (mCmpCallback != null)
        {
            mCmpCallback(task.Result);
        }
    }

    private async Task<string> get(CancellationToken token)
    {
        // ResponseHeadersRead returns as soon as the headers arrive, so the body can be read in
        // chunks and counted.
        using (HttpResponseMessage response = await client.GetAsync(mUrl, HttpCompletionOption.ResponseHeadersRead, token))
        {
            response.EnsureSuccessStatusCode();
            Stream stream = await response.Content.ReadAsStreamAsync(token);
            MemoryStream body = new MemoryStream();
            byte[] buf = new byte[8192];
            int n;
            while ((n = await stream.ReadAsync(buf, 0, buf.Length, token)) > 0)
            {
                body.Write(buf, 0, n);
                Interlocked.Add(ref mReceived, n);
            }
            return Encoding.UTF8.GetString(body.ToArray());
        }
    }
}
