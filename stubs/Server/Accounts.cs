// Stand-in for the servers' account and player database: everything lives in memory for one run.
using System;
using System.Collections.Generic;
using System.Linq;
using Message;

namespace ServerStandIn
{
    public class Account
    {
        public string UserId, Username, Password, Phone, Imei, Token;
        public Role Role;
    }

    /// <summary>One player's state; the lists hold the very messages the client is sent.</summary>
    public class Role
    {
        public long RoleId;
        public string Name, Sign = "", HeadUrl = "", Region = "";
        public byte[] Voice;
        public int Level = 1, Exp, HeadId = 1, HeadType, Sex, CreateTime;
        public long Gold, Diamond, Rmb, Mwsp;
        public bool GuideOver;
        public List<HeroInfo> Heroes = new List<HeroInfo>();
        public List<DecorateInfo> Skins = new List<DecorateInfo>(), Wings = new List<DecorateInfo>(), Decorates = new List<DecorateInfo>();
        public List<BagItem> Items = new List<BagItem>();
        public List<MailInfo> Mails = new List<MailInfo>();
        public List<PlayerForFriendInfo> Friends = new List<PlayerForFriendInfo>(), HiddenLovers = new List<PlayerForFriendInfo>(),
            ReqAdds = new List<PlayerForFriendInfo>(), Blacks = new List<PlayerForFriendInfo>();
        public List<long> SentGold = new List<long>();
        public long InviterId;
        public List<int> InviteRewards = new List<int>();
        public List<TaskInfo> Tasks = new List<TaskInfo>();
        public List<RuneInfo> Runes = new List<RuneInfo>();
        public List<MsgBombInfo> Bombs = new List<MsgBombInfo>();
        public List<BoxInfo> Boxes = new List<BoxInfo>();
        public List<TimeBoxInfo> TimeBoxes = new List<TimeBoxInfo>();
        public List<int> Challenged = new List<int>();
        public int PveGold;
        public DateTime PveDay;
        public List<CardInfo> Cards = new List<CardInfo>();
        public List<SignInfo> Signs = new List<SignInfo>();
        public List<int> SignRewards = new List<int>();
        public List<NewPlayerSignInfo> NewSigns = new List<NewPlayerSignInfo>();
        public List<BuffRemainTime> Buffs = new List<BuffRemainTime>();
        /// <summary>Mall rows bought, by t_mallBean id (for t_limit_count).</summary>
        public Dictionary<int, int> MallBought = new Dictionary<int, int>();
        /// <summary>Recharge orders waiting for payment: order id to t_coinmallBean id.</summary>
        public Dictionary<string, int> Orders = new Dictionary<string, int>();
        /// <summary>When each running time box is ready (Unix ms), by holeId; the CD keys used.</summary>
        public Dictionary<int, long> BoxReady = new Dictionary<int, long>();
        public List<string> UsedCodes = new List<string>();
        /// <summary>Finished battles (the battle job adds one per match) and MVP count: the profile's info, hero and battle reports.</summary>
        public List<BattleReport> Battles = new List<BattleReport>();
        public int Mvps;
        /// <summary>Posted moods, when the last was posted and when the player last left the space.</summary>
        public List<string> Moods = new List<string>();
        public DateTime MoodTime, SpaceSeen;
    }

    /// <summary>All accounts; callers lock the store while they read or change it.</summary>
    public class Accounts
    {
        public readonly List<Account> All = new List<Account>();
        /// <summary>Codes "sent" to phones by phoneCode, by phone number.</summary>
        public readonly Dictionary<string, string> Codes = new Dictionary<string, string>();
        int mNextUser = 10001;
        long mNextRole = 100001;
        public long NextMailId = 1;

        public Account Find(Func<Account, bool> match)
        {
            return All.FirstOrDefault(match);
        }

        public Account Add()
        {
            Account a = new Account { UserId = (mNextUser++).ToString() };
            All.Add(a);
            return a;
        }

        public Role CreateRole(Account a, string name)
        {
            a.Role = new Role { RoleId = mNextRole++, Name = name, CreateTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            GameServer.WelcomeMails(this, a.Role);
            GameServer.StarterBag(a.Role);
            GameServer.StarterHero(a.Role);
            return a.Role;
        }

        public string NewToken(Account a)
        {
            a.Token = Guid.NewGuid().ToString("N");
            return a.Token;
        }
    }
}
