/*
 * Runs the client's NetworkManager against a local TcpListener on a free port and checks the wire
 * frame and the connection events. The constructor resets the player loop and adds the queue
 * component before any connect. Dispose closes the shared manager singleton and stops the
 * listener, so the next test starts without a connection. Results are awaited by ticking the
 * player loop through TickUntil.
 */
using System;
using System.Buffers.Binary;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Message;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class NetworkTests : IDisposable
{
    /// <summary>
    /// Port 0 lets the system choose a free port, and the tests read it back from LocalEndpoint.
    /// </summary>
    TcpListener server = new TcpListener(IPAddress.Loopback, 0);

    public NetworkTests()
    {
        PlayerLoopDriver.Reset();
        new GameObject("queue").AddComponent<QFramework.Common.CrossThreadQueue>();
        server.Start();
    }

    public void Dispose()
    {
        NetworkManager.Singleton.close();
        server.Stop();
    }

    static void TickUntil(Func<bool> done)
    {
        // Ticks frames of 1/60 s with 5 ms pauses for up to 3000 ms; the final assert fails the
        // test if the condition never held.
        for (var sw = Stopwatch.StartNew(); !done() && sw.ElapsedMilliseconds < 3000; Thread.Sleep(5)) PlayerLoopDriver.Tick(1 / 60f);
        Assert.True(done());
    }

    [Fact]
    public async System.Threading.Tasks.Task SentMessageArrivesFramedAndFramedReplyReachesItsListener()
    {
        bool connected = false, announced = false;
        ReqCreate reply = null;
        MessageUtils.addNetworkListener(NetworkManager.CONNECTED, m => connected = true);
        MessageUtils.addNetworkListener((int)ReqCreate.MsgID.eMsgID, m => reply = m.deserialize<ReqCreate>());
        Action<BaseEvent> onEvent = e => announced = true;
        SingletonTemplate<GED>.Singleton.ED.addListener(NetworkManager.CONNECTED, onEvent);
        NetworkManager.Singleton.connect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port, ServerType.GameServer);
        // The accept is cancelled after 3 s if the client never connects.
        NetworkStream peer = (await server.AcceptTcpClientAsync(new CancellationTokenSource(3000).Token)).GetStream();
        peer.ReadTimeout = 3000;
        TickUntil(() => connected && announced);
        // Removes the handler so that the shared dispatcher keeps no listener pointing into this
        // test's locals.
        SingletonTemplate<GED>.Singleton.ED.removeListener(NetworkManager.CONNECTED, onEvent);

        var sent = new SMessage((int)ReqCreate.MsgID.eMsgID, new ReqCreate { userId = "u1", name = "n" });
        MessageUtils.sendToServer(sent);
        // A frame holds a 4-byte big-endian length that counts the id and the body, then a 4-byte
        // big-endian message id, then the body. A 10-byte body makes an 18-byte frame whose length
        // field reads 14.
        byte[] frame = new byte[8 + sent.Content.Length];
        peer.ReadExactly(frame);
        Assert.Equal(4 + sent.Content.Length, BinaryPrimitives.ReadInt32BigEndian(frame));
        Assert.Equal(100202, BinaryPrimitives.ReadInt32BigEndian(frame.AsSpan(4)));
        Assert.Equal(sent.Content, frame[8..]);

        // The same bytes echoed back arrive as a reply with id 100202 and reach the listener added
        // above.
        peer.Write(frame);
        TickUntil(() => reply != null);
        Assert.Equal("u1", reply.userId);
    }

    [Fact]
    public void RefusedConnectionRaisesConnectFailed()
    {
        int port = ((IPEndPoint)server.LocalEndpoint).Port;
        // Stopping the listener before connecting leaves the port closed, so the connection
        // attempt is refused.
        server.Stop();
        bool failed = false;
        MessageUtils.addNetworkListener(NetworkManager.CONNECT_FAILED, m => failed = true);
        NetworkManager.Singleton.connect("127.0.0.1", port, ServerType.GameServer);
        TickUntil(() => failed);
        Assert.False(NetworkManager.Singleton.isConnected());
    }
}
