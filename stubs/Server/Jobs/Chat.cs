// Stand-in for the game server's chat: each message stamped with its sender and time and passed to its channel's players.
using System;
using System.Collections.Generic;
using System.Linq;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterChat()
        {
            // World goes to every player on line, team to every member of the sender's team, private to both ends.
            On<ReqSendChatInfo>((s, r) =>
            {
                ChatCellData d = r.data;
                Role p = s.Role;
                d.time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                d.playerData = new ChatPlayerData { roldId = p.RoleId, name = p.Name, headId = p.HeadId, headUrl = p.HeadUrl, headType = p.HeadType, sex = p.Sex };
                List<Session> to = new List<Session> { s };
                if (r.type == ChatType.WORLD)
                {
                    lock (mSessions) { to = mSessions.Where(x => x.Role != null && !x.Closed).ToList(); }
                }
                else if (r.type == ChatType.TEAM && TeamOf(s) is List<Session> team)
                {
                    to = team.Where(x => !x.Closed).ToList();
                }
                else if (r.type == ChatType.PRIVATE)
                {
                    Role o = d.toData == null ? null : FindRole(d.toData.toRoleId);
                    if (o == null) { Tip(s, "玩家不存在"); return; }
                    d.toData = new ChatPrivateToPlayerData { toRoleId = o.RoleId, toName = o.Name, headId = o.HeadId, headUrl = o.HeadUrl, headType = o.HeadType, sex = o.Sex };
                    Session os = SessionOf(o);
                    if (os == null) { Tip(s, "对方不在线"); return; }
                    to.Add(os);
                }
                foreach (Session x in to) { x.Send(new ResChatInfoRes { type = r.type, data = d }); }
            });
        }

        /// <summary>A new player is announced to everyone else on line by a rolling notice.</summary>
        void Announce(Role r)
        {
            lock (mSessions)
            {
                foreach (Session x in mSessions.Where(x => x.Role != null && x.Role != r && !x.Closed))
                {
                    x.Send(new ResSystemInfo { type = ServiceTipType.RUNHORSE, content = "欢迎新玩家" + r.Name + "加入游戏!" });
                }
            }
        }
    }
}
