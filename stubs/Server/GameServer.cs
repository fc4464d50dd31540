// Stand-in for the game server: NetFrame over TCP, the game's Message classes, state kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Message;

namespace ServerStandIn
{
    /// <summary>One client connection and the account it logged in with.</summary>
    public class Session
    {
        public readonly int Id;
        public Account Account;
        public Role Role { get { return Account == null ? null : Account.Role; } }
        readonly TcpClient mClient;
        readonly Stream mStream;
        readonly List<string> mSent = new List<string>();

        public Session(int id, TcpClient client)
        {
            Id = id;
            mClient = client;
            mStream = client.GetStream();
        }

        public RMessage Read()
        {
            return NetFrame.Read(mStream);
        }

        public void Send(object msg)
        {
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
            byte[] frame = NetFrame.Encode(GameServer.MsgId(msg.GetType()), ms.ToArray());
            lock (mStream) { Write(mBatch ?? mStream, frame); }
            lock (mSent) { mSent.Add(msg.GetType().Name); }
        }

        /// <summary>A player who has gone away misses what is sent to it, as on a real server.</summary>
        void Write(Stream to, byte[] bytes)
        {
            try { to.Write(bytes, 0, bytes.Length); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { Closed = true; }
        }

        MemoryStream mBatch;

        /// <summary>Sends what the action sends in one write, so the client reads it all at once.</summary>
        public void Batch(Action send)
        {
            lock (mStream)
            {
                mBatch = new MemoryStream();
                try { send(); }
                finally { byte[] all = mBatch.ToArray(); mBatch = null; Write(mStream, all); }
            }
        }

        /// <summary>Names of the messages sent since the last call.</summary>
        public string TakeSent()
        {
            lock (mSent)
            {
                string s = mSent.Count == 0 ? "(no reply)" : string.Join(",", mSent);
                mSent.Clear();
                return s;
            }
        }

        public bool Closed { get; private set; }

        public void Close()
        {
            Closed = true;
            mClient.Close();
        }
    }

    public partial class GameServer
    {
        readonly GameServerStandIn mOwner;
        Accounts Store { get { return mOwner.Store; } }
        TcpListener mListener;
        int mNextSession;
        readonly List<Session> mSessions = new List<Session>();
        readonly Dictionary<int, Type> mTypes = new Dictionary<int, Type>();
        readonly Dictionary<Type, Action<Session, object>> mHandlers = new Dictionary<Type, Action<Session, object>>();

        public GameServer(GameServerStandIn owner)
        {
            mOwner = owner;
            foreach (Type t in typeof(ReqLogin).Assembly.GetTypes())
            {
                if (t.Namespace == "Message" && t.GetNestedType("MsgID") != null && t.GetNestedType("MsgID").GetField("eMsgID") != null)
                {
                    mTypes[MsgId(t)] = t;
                }
            }
            Register();
        }

        public static int MsgId(Type t)
        {
            return (int)t.GetNestedType("MsgID").GetField("eMsgID").GetValue(null);
        }

        void On<T>(Action<Session, T> handler)
        {
            mHandlers[typeof(T)] = (s, o) => handler(s, (T)o);
        }

        public int Start(int port)
        {
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = mListener.AcceptTcpClient(); } catch { return; }
                    Session s;
                    lock (mSessions)
                    {
                        s = new Session(++mNextSession, c);
                        mSessions.Add(s);
                    }
                    new Thread(() => Serve(s)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)mListener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            mListener.Stop();
            lock (mSessions)
            {
                foreach (Session s in mSessions) { s.Close(); }
            }
        }

        void Serve(Session s)
        {
            GameServerStandIn.Log("[game #" + s.Id + "] connected");
            try
            {
                RMessage msg;
                while ((msg = s.Read()) != null)
                {
                    Type t;
                    if (!mTypes.TryGetValue(msg.MsgId, out t))
                    {
                        GameServerStandIn.Log("[game #" + s.Id + "] unknown message " + msg.MsgId);
                        continue;
                    }
                    object req = ProtoBuf.Serializer.NonGeneric.Deserialize(t, new MemoryStream(msg.Content ?? new byte[0]));
                    Action<Session, object> h;
                    lock (Store)
                    {
                        if (mHandlers.TryGetValue(t, out h) && (s.Role != null || t == typeof(ReqLogin) || t == typeof(ReqCreate) || t == typeof(ReqGameDelayPing)))
                        {
                            h(s, req);
                        }
                    }
                    GameServerStandIn.Log("[game #" + s.Id + "] " + t.Name + " -> " + (h == null ? "not handled" : s.TakeSent()));
                }
            }
            catch (Exception e)
            {
                if (!s.Closed) { GameServerStandIn.Log("[game #" + s.Id + "] " + e.GetType().Name + ": " + e.Message); }
            }
            s.Close();
            lock (mSessions) { mSessions.Remove(s); }
            if (s.Role != null) { lock (Store) { FriendState(s.Role, PlayerState.HIDDEN); } }
            GameServerStandIn.Log("[game #" + s.Id + "] closed");
        }

        Role FindRole(long roleId)
        {
            Account a = Store.Find(x => x.Role != null && x.Role.RoleId == roleId);
            return a == null ? null : a.Role;
        }

        static void Tip(Session s, string text)
        {
            s.Send(new ResSystemInfo { type = ServiceTipType.ERR, content = text });
        }
    }
}
