// Stand-in for UnityEngine.WWW / WWWForm: real HTTP (HttpClient) and file:// reads on a background task.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
        volatile bool m_Done;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        Texture2D m_Tex;
        public string url { get; private set; }

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Fetch(url, postData, headers));
        }

        async Task Fetch(string u, byte[] post, Dictionary<string, string> headers)
        {
            try
            {
                if (u.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !u.Contains("://"))
                {
                    var path = u.Contains("://") ? Uri.UnescapeDataString(new Uri(u).LocalPath) : u;
                    if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path); else m_Error = "Couldn't open file " + path;
                    return;
                }
                var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, u);
                if (post != null)
                {
                    req.Content = new ByteArrayContent(post);
                    string ct = headers != null && headers.TryGetValue("Content-Type", out var c) ? c : "application/x-www-form-urlencoded";
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
                }
                if (headers != null) foreach (var h in headers) if (h.Key != "Content-Type") req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (var resp = await s_Http.SendAsync(req))
                {
                    m_Bytes = await resp.Content.ReadAsByteArrayAsync();
                    if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e) { m_Error = (e.InnerException ?? e).Message; }
            finally { m_Done = true; }
        }

        public override bool keepWaiting { get { return !m_Done; } }
        public bool isDone { get { return m_Done; } }
        /// <summary>
        /// Progress jumps from 0 to 1 in this stub. Unity reports intermediate download progress.
        /// </summary>
        public float progress { get { return m_Done ? 1f : 0f; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
        public string text { get { return m_Done ? Utf8(m_Bytes) : ""; } }
        internal static string Utf8(byte[] b) { int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0; return Encoding.UTF8.GetString(b, skip, b.Length - skip); }
        public Texture2D texture { get { if (m_Tex == null) { m_Tex = new Texture2D(2, 2); m_Tex.LoadImage(bytes); } return m_Tex; } }
        public AssetBundle assetBundle { get { return m_Done && m_Error == null ? AssetBundle.LoadFromMemory(m_Bytes) : null; } }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
        /// <summary>
        /// Disposing does nothing in this stub: the background fetch keeps running. Unity's Dispose
        /// aborts the request.
        /// </summary>
        public void Dispose() { }

        internal static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }
        public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        readonly List<Tuple<string, byte[], string, string>> m_Files = new List<Tuple<string, byte[], string, string>>();
        readonly string m_Boundary = "----UnityBoundary" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Files.Add(Tuple.Create(fieldName, contents, fileName ?? (fieldName + ".dat"), mimeType ?? "application/octet-stream"));
        }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { ["Content-Type"] = m_Files.Count > 0 ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded" }; }
        }
        public byte[] data
        {
            get
            {
                if (m_Files.Count == 0) return Encoding.UTF8.GetBytes(string.Join("&", m_Fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value))));
                var ms = new MemoryStream();
                void W(string s) { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var f in m_Fields) W("--" + m_Boundary + "\r\nContent-Type: text/plain; charset=\"utf-8\"\r\nContent-disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
                foreach (var f in m_Files)
                {
                    W("--" + m_Boundary + "\r\nContent-Type: " + f.Item4 + "\r\nContent-disposition: form-data; name=\"" + f.Item1 + "\"; filename=\"" + f.Item3 + "\"\r\n\r\n");
                    ms.Write(f.Item2, 0, f.Item2.Length); W("\r\n");
                }
                W("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}
