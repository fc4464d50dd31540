using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Message;
using ServerStandIn;

/// <summary>A second player for the tests: an account made in the server stand-in's store that logs in and
/// creates its role over a plain connection, sends requests and keeps every reply.</summary>
public sealed class Peer : IDisposable
{
    public readonly Role Role;
    readonly TcpClient client;
    readonly List<RMessage> received = new List<RMessage>();

    public Peer(GameSession game, string name)
    {
        Account a;
        lock (game.Server.Store)
        {
            a = game.Server.Store.Add();
            game.Server.Store.NewToken(a);
        }
        client = new TcpClient("127.0.0.1", game.Server.GamePort);
        new Thread(() =>
        {
            try { for (RMessage m; (m = NetFrame.Read(client.GetStream())) != null;) { lock (received) { received.Add(m); } } }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }) { IsBackground = true }.Start();
        Send(new ReqLogin { userId = a.UserId, token = a.Token });
        game.RunUntil(() => Has<ResPlayerInfo>(), name + "'s login");
        Send(new ReqCreate { userId = a.UserId, name = name });
        game.RunUntil(() => Has<ResInviteInfo>(), name + "'s new role");
        Role = a.Role;
    }

    public void Send<T>(T msg)
    {
        MemoryStream ms = new MemoryStream();
        ProtoBuf.Serializer.Serialize(ms, msg);
        byte[] frame = NetFrame.Encode(GameServer.MsgId(typeof(T)), ms.ToArray());
        client.GetStream().Write(frame, 0, frame.Length);
    }

    /// <summary>Every reply of type T received so far.</summary>
    public List<T> All<T>() where T : ProtoBuf.IExtensible
    {
        int id = GameServer.MsgId(typeof(T));
        lock (received) { return received.Where(m => m.MsgId == id).Select(m => m.deserialize<T>()).ToList(); }
    }

    public bool Has<T>() where T : ProtoBuf.IExtensible { return All<T>().Count > 0; }

    /// <summary>The server's state of the player that the game (GameSession) plays.</summary>
    public static Role Me(GameSession game)
    {
        lock (game.Server.Store) { return game.Server.Store.Find(x => x.Role != null && x.Role.RoleId == PlayerInfo.Singleton.roleId).Role; }
    }

    /// <summary>Makes this player and the game's player friends: a request from this side, accepted by the game's.</summary>
    public void BefriendGame(GameSession game)
    {
        Send(new ReqAddFriend { roleId = PlayerInfo.Singleton.roleId });
        game.RunUntil(() => FriendService.Singleton.getPlayerIsOnMyAddList(Role.RoleId), "the friend request");
        FriendService.Singleton.reqAccepetFriendOnekey(Role.RoleId, true);
        game.RunUntil(() => FriendService.Singleton.getPlayerIsMyFriend(Role.RoleId) && Has<ResFriendData>(), "the friendship");
    }

    public void Dispose() { client.Close(); }
}
