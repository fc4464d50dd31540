// Stand-in for the game server's mail: the mails it writes (a new role's welcome, a friend's gift) and their delivery.
using System;
using System.Linq;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        /// <summary>A new role finds a system mail with money attached and a friend mail in its box.</summary>
        public static void WelcomeMails(Accounts store, Role r)
        {
            r.Mails.Add(NewMail(store, 0, 0, "系统", 0, "欢迎来到游戏", "送上一份见面礼,请查收。",
                new MailItem { type = 2, modelId = 0, count = 500 }, new MailItem { type = 2, modelId = 1, count = 20 }, new MailItem { type = 1, count = 100 }));
            r.Mails.Add(NewMail(store, 1, 0, "小助手", 1, "你好", "加几个好友一起玩吧!"));
        }

        /// <summary>A mail from a player (type 1) or the system (type 0); with nothing attached it counts as taken.</summary>
        static MailInfo NewMail(Accounts store, int type, long senderId, string sender, int headId, string title, string content, params MailItem[] items)
        {
            MailInfo m = new MailInfo
            {
                mailId = store.NextMailId++, mailType = type, senderId = senderId, senderName = sender, headId = headId, mailTitle = title, mailContent = content,
                receiveTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), hasAttachment = items.Length > 0, isAttachReceived = items.Length == 0,
            };
            m.itemList.AddRange(items);
            return m;
        }

        /// <summary>Puts the mail in the role's box and tells the role's client, if it is on line.</summary>
        void Deliver(Role to, MailInfo m)
        {
            to.Mails.Add(m);
            SendTo(to, new ResNewMail { newMail = m });
        }

        Session SessionOf(Role r)
        {
            lock (mSessions) { return mSessions.LastOrDefault(x => x.Role == r && !x.Closed); }
        }
    }
}
