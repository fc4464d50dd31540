// Stand-in for the game's three servers (login HTTP, asset HTTP, game TCP), on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;

namespace ServerStandIn
{
    public partial class GameServerStandIn
    {
        public const string ServerName = "本地一服";
        public int LoginPort { get; private set; }
        public int AssetPort { get; private set; }
        public int GamePort { get; private set; }
        public string AssetsRoot { get; private set; }
        /// <summary>The code phoneCode "sends" (printed on the console, as there is no SMS here).</summary>
        public string PhoneCode = "123456";
        public readonly Accounts Store = new Accounts();

        HttpListener mLogin, mAsset;
        GameServer mGame;
        readonly Dictionary<string, byte[]> mHeads = new Dictionary<string, byte[]>();
        static readonly JsonSerializerOptions JsonOpts = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public void Start(int loginPort, int assetPort, int gamePort, string assetsRoot)
        {
            AssetsRoot = Path.GetFullPath(assetsRoot);
            // Reply serializers are built up front, so a burst of replies (the login state) leaves as one burst.
            foreach (Type t in typeof(Message.ResPlayerInfo).Assembly.GetTypes())
            {
                if (t.Namespace == "Message" && t.Name.StartsWith("Res") && t.GetNestedType("MsgID") != null) { ProtoBuf.Serializer.NonGeneric.Serialize(Stream.Null, Activator.CreateInstance(t)); }
            }
            mGame = new GameServer(this);
            GamePort = mGame.Start(gamePort);
            mLogin = Listen(loginPort, OnLogin);
            LoginPort = Port(mLogin);
            mAsset = Listen(assetPort, OnAsset);
            AssetPort = Port(mAsset);
        }

        public void Stop()
        {
            mLogin.Close();
            mAsset.Close();
            mGame.Stop();
        }

        public static void Log(string line)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + line);
        }

        static int Port(HttpListener l)
        {
            foreach (string p in l.Prefixes)
            {
                return new Uri(p).Port;
            }
            return 0;
        }

        static HttpListener Listen(int port, Action<HttpListenerContext> handle)
        {
            if (port == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            HttpListener l = new HttpListener();
            l.Prefixes.Add("http://127.0.0.1:" + port + "/");
            l.Start();
            new Thread(() =>
            {
                while (l.IsListening)
                {
                    HttpListenerContext c;
                    try { c = l.GetContext(); } catch { return; }
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try { handle(c); } catch (Exception e) { Log("http error " + e.Message); c.Response.Abort(); }
                    });
                }
            }) { IsBackground = true }.Start();
            return l;
        }

        static void Reply(HttpListenerContext c, int status, byte[] body, string type)
        {
            c.Response.StatusCode = status;
            c.Response.ContentType = type;
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }

        // ---- asset server: /LoginServer/download?file=Check/ then StreamingAssets{_Android,_iOS,_PC,}/... or MapAssets{...}/[Config/]... ----
        void OnAsset(HttpListenerContext c)
        {
            string file0 = c.Request.Url.AbsolutePath == "/LoginServer/download" ? c.Request.QueryString["file"] : null;
            string path = file0 != null && file0.StartsWith("Check/") ? file0.Substring(6) : "";
            int slash = path.IndexOf('/');
            string top = slash < 0 ? path : path.Substring(0, slash);
            string dir = top.StartsWith("StreamingAssets") ? "StreamingAssets" : top.StartsWith("MapAssets") ? "MapAssets" : null;
            string file = dir == null || slash < 0 ? null : Path.Combine(AssetsRoot, dir, path.Substring(slash + 1));
            bool found = file != null && File.Exists(file);
            byte[] body = found ? File.ReadAllBytes(file) : new byte[0];
            Log("[asset] GET " + c.Request.Url.PathAndQuery + " -> " + (found ? "200 " + body.Length + " bytes" : "404"));
            Reply(c, found ? 200 : 404, body, "application/octet-stream");
        }

        // ---- login server: /LoginServer/<path>?k=v&... answered with {"state": n, ...} ----
        void OnLogin(HttpListenerContext c)
        {
            string path = c.Request.Url.AbsolutePath.TrimStart('/');
            if (path.StartsWith("LoginServer/headIcon/"))
            {
                byte[] img;
                lock (Store) { mHeads.TryGetValue(path.Substring(21), out img); }
                Log("[login] GET /" + path + " -> " + (img == null ? "404" : "200"));
                Reply(c, img == null ? 404 : 200, img ?? new byte[0], "image/png");
                return;
            }
            Dictionary<string, string> q = new Dictionary<string, string>();
            foreach (string k in c.Request.QueryString.AllKeys)
            {
                if (k != null) { q[k] = c.Request.QueryString[k]; }
            }
            if (c.Request.HttpMethod == "POST")
            {
                ReadForm(c.Request, q);
            }
            string text;
            lock (Store) { text = SpacePath(path, q); }
            if (text != null)
            {
                Log("[login] " + c.Request.HttpMethod + " /" + path + " " + string.Join(" ", LogFields(q)) + " -> " + text);
                Reply(c, 200, Encoding.UTF8.GetBytes(text), "text/plain; charset=utf-8");
                return;
            }
            Dictionary<string, object> reply;
            lock (Store) { reply = LoginPath(path, q); }
            if (reply == null)
            {
                Log("[login] " + c.Request.HttpMethod + " /" + path + " -> 404");
                Reply(c, 404, new byte[0], "text/plain");
                return;
            }
            string json = JsonSerializer.Serialize(reply, JsonOpts);
            Log("[login] " + c.Request.HttpMethod + " /" + path + " " + string.Join(" ", LogFields(q)) + " -> " + json);
            Reply(c, 200, Encoding.UTF8.GetBytes(json), "application/json; charset=utf-8");
        }

        static IEnumerable<string> LogFields(Dictionary<string, string> q)
        {
            foreach (KeyValuePair<string, string> kv in q)
            {
                yield return kv.Key + "=" + (kv.Key == "password" ? "***" : kv.Key == "headIcon" ? "(" + kv.Value.Length + " chars)" : kv.Value);
            }
        }

        Dictionary<string, object> LoginPath(string path, Dictionary<string, string> q)
        {
            string V(string k) { string v; return q.TryGetValue(k, out v) ? v ?? "" : ""; }
            string phone = V("phone"), code = V("code");
            bool codeOk = Store.Codes.TryGetValue(phone, out string sent) && sent == code;
            switch (path)
            {
                case "LoginServer/phoneCode":
                    if (phone == "") { return State(-10); }
                    Store.Codes[phone] = PhoneCode;
                    Log("[login] phone code for " + phone + ": " + PhoneCode);
                    return State(-9);
                case "LoginServer/registerGame":
                    {
                        if (!codeOk) { return State(-3); }
                        bool bind = V("bind").Equals("true", StringComparison.OrdinalIgnoreCase);
                        Account guest = bind ? Store.Find(a => a.Imei != null && a.Imei == V("imei")) : null;
                        if (bind && guest == null) { return State(-5); }
                        if (bind && guest.Username != null) { return State(-1); }
                        if (Store.Find(a => a.Username == V("username")) != null) { return State(-2); }
                        if (Store.Find(a => a.Phone == phone) != null) { return State(-7); }
                        Account acc = guest ?? Store.Add();
                        acc.Username = V("username");
                        acc.Password = V("password");
                        acc.Phone = phone;
                        Store.Codes.Remove(phone);
                        return bind ? State(-13) : LoginReply(acc);
                    }
                case "LoginServer/login":
                    {
                        // After a registration the client saves the phone number as the login name (WindowRegisterGame.registerSuc).
                        Account acc = Store.Find(a => a.Username == V("username") || a.Phone == V("username"));
                        if (acc == null) { return State(-6); }
                        return acc.Password == V("password") ? LoginReply(acc) : State(-4);
                    }
                case "LoginServer/guestLogin":
                    {
                        if (V("imei") == "") { return State(-5); }
                        Account acc = Store.Find(a => a.Imei == V("imei"));
                        if (acc == null)
                        {
                            acc = Store.Add();
                            acc.Imei = V("imei");
                        }
                        return LoginReply(acc);
                    }
                case "LoginServer/changePassword":
                    {
                        if (!codeOk) { return State(-3); }
                        Account acc = Store.Find(a => a.Phone == phone);
                        if (acc == null) { return State(-6); }
                        acc.Password = V("password");
                        Store.Codes.Remove(phone);
                        return State(-8);
                    }
                case "LoginServer/SubmitHeadIcon":
                    {
                        Account acc = Store.Find(a => a.UserId == V("userID") && a.Token != null && a.Token == V("token"));
                        if (acc == null || V("headIcon") == "") { return State(-11); }
                        string name = acc.UserId + "_" + mHeads.Count + ".png";
                        mHeads[name] = Encoding.Latin1.GetBytes(V("headIcon"));
                        Dictionary<string, object> r = State(0);
                        r["headIconUrl"] = "http://127.0.0.1:" + LoginPort + "/LoginServer/headIcon/" + name;
                        return r;
                    }
            }
            return null;
        }

        static Dictionary<string, object> State(int state)
        {
            return new Dictionary<string, object> { ["state"] = state };
        }

        Dictionary<string, object> LoginReply(Account acc)
        {
            Dictionary<string, object> r = State(0);
            r["token"] = Store.NewToken(acc);
            r["userID"] = acc.UserId;
            r["servers"] = new object[]
            {
                Server(1, ServerName, 4, acc.Role != null),
                Server(2, "本地二服", 0, false),
                Server(3, "本地三服", 1, false),
            };
            return r;
        }

        Dictionary<string, object> Server(int id, string name, int state, bool haveMe)
        {
            return new Dictionary<string, object> { ["id"] = id, ["name"] = name, ["ip"] = "127.0.0.1", ["port"] = GamePort, ["serviceState"] = state, ["IsHaveMe"] = haveMe };
        }

        /// <summary>Fields of a urlencoded or multipart body; a file part's bytes are kept as Latin-1 text.</summary>
        static void ReadForm(HttpListenerRequest req, Dictionary<string, string> q)
        {
            MemoryStream ms = new MemoryStream();
            req.InputStream.CopyTo(ms);
            string body = Encoding.Latin1.GetString(ms.ToArray());
            string type = req.ContentType ?? "";
            int b = type.IndexOf("boundary=");
            if (b < 0)
            {
                foreach (string pair in body.Split('&'))
                {
                    string[] kv = pair.Split(new[] { '=' }, 2);
                    if (kv.Length == 2) { q[WebUtility.UrlDecode(kv[0])] = WebUtility.UrlDecode(kv[1]); }
                }
                return;
            }
            string boundary = "--" + type.Substring(b + 9).Trim('"');
            foreach (string part in body.Split(boundary))
            {
                int head = part.IndexOf("\r\n\r\n");
                Match name = Regex.Match(part.Substring(0, Math.Max(head, 0)), "; *name=\"?([^\";\r\n]*)");
                if (!name.Success) { continue; }
                string key = name.Groups[1].Value;
                string value = part.Substring(head + 4);
                string text = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
                q[key] = part.Substring(0, head).Contains("filename=") ? text : Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(text));
            }
        }
    }
}
