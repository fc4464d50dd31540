using System;
using System.Net.Sockets;
using System.Threading;
using Net.Socket;
using QFramework.Common;

/// <summary>
/// TCP client of the game server. Each message on the wire, both ways, is one NetFrame: a 4-byte
/// big-endian length of the rest, a 4-byte big-endian message id, then the protobuf bytes.
/// Connecting and reading run on a background thread; replies go to CrossThreadQueue, and so do the
/// connection results: 101004 connected, 101005 disconnected, 101006 connect failed, 101007 network
/// error (followed by 101005). 101004 is also dispatched on the game event dispatcher.
/// </summary>
public class NetworkManager : SingletonTemplate<NetworkManager>
{
    public const int CONNECTED = 101004;
    public const int DISCONNECTED = 101005;
    public const int CONNECT_FAILED = 101006;
    public const int NETWORK_ERROR = 101007;

    private class Connection
    {
        public TcpClient client = new TcpClient();
        public volatile NetworkStream stream;
        public volatile bool closed;
    }

    private NetworkStateManager mState;
    private Connection mConn;

    public NetworkManager()
    {
        mState = new NetworkStateManager(this);
    }

    public void connect(string ip, int port, ServerType type)
    {
        // A connection still open is dropped quietly; only the new one reports.
        Connection old = mConn;
        if (old != null)
        {
            lock (old)
            {
                old.closed = true;
            }
            old.client.Close();
        }
        MessageUtils.removeNetworkListener(CONNECTED, onConnected);
        MessageUtils.addNetworkListener(CONNECTED, onConnected);
        Connection conn = new Connection();
        mConn = conn;
        mState.DoChangeState(NetworkState.ConnectingState);
        Logger.dbg("connect " + type + " " + ip + ":" + port);
        Thread thread = new Thread(() => run(conn, ip, port));
        thread.IsBackground = true;
        thread.Start();
    }

    public bool isConnected()
    {
        Connection conn = mConn;
        return conn != null && conn.stream != null && !conn.closed;
    }

    public void send(SMessage msg)
    {
        Connection conn = mConn;
        if (conn == null || conn.stream == null || conn.closed)
        {
            Logger.wrn("send " + msg.MsgId + " while not connected");
            return;
        }
        try
        {
            byte[] frame = NetFrame.Encode(msg.MsgId, msg.Content);
            lock (conn.stream)
            {
                conn.stream.Write(frame, 0, frame.Length);
            }
        }
        catch (Exception e)
        {
            fail(conn, e);
        }
    }

    /// <summary>
    /// Closes the connection; if it was open, 101005 follows.
    /// </summary>
    public void close()
    {
        Connection conn = mConn;
        if (conn != null)
        {
            end(conn, conn.stream != null);
        }
    }

    private void run(Connection conn, string ip, int port)
    {
        try
        {
            conn.client.Connect(ip, port);
        }
        catch (Exception e)
        {
            lock (conn)
            {
                if (conn.closed)
                {
                    return;
                }
                conn.closed = true;
            }
            mState.DoChangeState(e is SocketException ? (e as SocketException).SocketErrorCode : SocketError.SocketError);
            post(CONNECT_FAILED);
            return;
        }
        lock (conn)
        {
            if (conn.closed)
            {
                conn.client.Close();
                return;
            }
            conn.stream = conn.client.GetStream();
        }
        mState.DoChangeState(NetworkState.NormalState);
        post(CONNECTED);
        try
        {
            RMessage msg;
            while ((msg = NetFrame.Read(conn.stream)) != null)
            {
                CrossThreadQueue queue = CrossThreadQueue.Singleton;
                if (queue != null)
                {
                    queue.receive(msg);
                }
            }
            end(conn, true);
        }
        catch (Exception e)
        {
            fail(conn, e);
        }
    }

    private void fail(Connection conn, Exception e)
    {
        if (conn.closed)
        {
            return;
        }
        SocketException se = e.InnerException as SocketException ?? e as SocketException;
        mState.DoChangeState(se != null ? se.SocketErrorCode : SocketError.SocketError);
        Logger.err("network error: " + e.Message);
        post(NETWORK_ERROR);
        end(conn, true);
    }

    // Closes once; the first close of an open connection reports 101005.
    private void end(Connection conn, bool report)
    {
        lock (conn)
        {
            if (conn.closed)
            {
                return;
            }
            conn.closed = true;
        }
        conn.client.Close();
        mState.DoChangeState(NetworkState.DisConnectState);
        if (report)
        {
            post(DISCONNECTED);
        }
    }

    private void post(int id)
    {
        CrossThreadQueue queue = CrossThreadQueue.Singleton;
        if (queue != null)
        {
            queue.receive(new RMessage(id, null));
        }
    }

    private void onConnected(RMessage msg)
    {
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(CONNECTED, null);
    }
}
