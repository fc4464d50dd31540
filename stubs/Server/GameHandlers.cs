// Stand-in for the game server's request handling: each reply computed from the request and the player's state.
using System;
using System.Collections.Generic;
using System.Linq;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void Register()
        {
            // A wrong or stale token ends the connection: the client shows its disconnect tip.
            On<ReqLogin>((s, r) =>
            {
                Account a = Store.Find(x => x.UserId == r.userId && x.Token != null && x.Token == r.token);
                if (a == null)
                {
                    GameServerStandIn.Log("[game #" + s.Id + "] wrong token for user " + r.userId + ", closing");
                    s.Close();
                    return;
                }
                s.Account = a;
                if (a.Role == null)
                {
                    // No role yet: create = true asks the client for a name (ReqCreate).
                    s.Send(new ResSendServerTime { serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
                    s.Send(new ResPlayerInfo { userId = a.UserId, name = "", serverId = 1, serverName = GameServerStandIn.ServerName, create = true });
                    return;
                }
                s.Batch(() => SendLoginState(s));
            });
            On<ReqCreate>((s, r) =>
            {
                string name = (r.name ?? "").Trim();
                if (s.Account == null || s.Role != null || r.userId != s.Account.UserId || name == "" || Store.Find(x => x.Role != null && x.Role.Name == name) != null)
                {
                    s.Send(new ResCreateFail());
                    return;
                }
                Store.CreateRole(s.Account, name);
                s.Batch(() => SendLoginState(s));
                Announce(s.Role);
            });
            On<ReqGameDelayPing>((s, r) => s.Send(new ResGameDelayPing()));

            On<ReqUpdateMapPosition>((s, r) => s.Role.Region = r.region ?? "");
            On<ReqEnterBackPage>((s, r) => { });
            On<ReqQuerySimpleInfo>((s, r) =>
            {
                Role o = FindRole(r.roleId);
                if (o == null)
                {
                    Tip(s, "玩家不存在");
                    return;
                }
                s.Send(new ResSimpleInfo { roleId = o.RoleId, name = o.Name, level = o.Level, sex = o.Sex, headId = o.HeadId, headType = o.HeadType, headUrl = o.HeadUrl, region = o.Region });
            });

            On<ReqReadMail>((s, r) =>
            {
                MailInfo m = s.Role.Mails.FirstOrDefault(x => x.mailId == r.mailId);
                if (m == null) { return; }
                m.isRead = true;
                s.Send(new ResReadMail { mailId = m.mailId });
            });
            On<ReqReceiveSingleMailAttach>((s, r) => ClaimMail(s, r.mailId));
            On<ReqOneClickReceiveMailAttach>((s, r) =>
            {
                foreach (long id in r.mailIdList) { ClaimMail(s, id); }
            });
            On<ReqOneClickDeleteMail>((s, r) =>
            {
                List<long> gone = s.Role.Mails.Where(x => r.mailIdList.Contains(x.mailId)).Select(x => x.mailId).ToList();
                s.Role.Mails.RemoveAll(x => gone.Contains(x.mailId));
                ResDeleteMailList res = new ResDeleteMailList();
                res.mailIdList.AddRange(gone);
                s.Send(res);
            });
            RegisterTasks();
            RegisterSignIn();
            RegisterSettings();
            RegisterBag();
            RegisterMall();
            RegisterRecharge();
            RegisterBoxes();
            RegisterFriends();
            RegisterChat();
            RegisterProfile();
            RegisterHeroes();
            RegisterRunes();
            RegisterBubbles();
            RegisterMatch();
            RegisterBattle();
        }

        /// <summary>The player's whole state, in the order the client needs it: time, profile, bubbles, heroes, then the rest.</summary>
        void SendLoginState(Session s)
        {
            Role p = s.Role;
            s.Send(new ResSendServerTime { serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
            s.Send(new ResPlayerInfo
            {
                roleId = p.RoleId, userId = s.Account.UserId, name = p.Name, level = p.Level, diamond = p.Diamond, gold = p.Gold, rmb = p.Rmb,
                headId = p.HeadId, exp = p.Exp, voice = p.Voice, headUrl = p.HeadUrl, sign = p.Sign, headType = p.HeadType, mwsp = p.Mwsp,
                serverId = 1, serverName = GameServerStandIn.ServerName, createTime = p.CreateTime, guideOver = p.GuideOver,
            });
            // The bubbles before the heroes: the client gives each hero its bubble as the hero arrives.
            ResBombList bombs = new ResBombList();
            bombs.bombs.AddRange(p.Bombs);
            s.Send(bombs);
            ResSendHeroList heroes = new ResSendHeroList();
            heroes.heros.AddRange(p.Heroes);
            heroes.skins.AddRange(p.Skins);
            heroes.wings.AddRange(p.Wings);
            heroes.decorates.AddRange(p.Decorates);
            s.Send(heroes);
            ResBagAllInfo bag = new ResBagAllInfo();
            bag.items.AddRange(p.Items);
            s.Send(bag);
            ResFriendInfo friends = new ResFriendInfo();
            friends.friends.AddRange(p.Friends);
            friends.hiddenLovers.AddRange(p.HiddenLovers);
            friends.reqAdds.AddRange(p.ReqAdds);
            friends.blackPeoples.AddRange(p.Blacks);
            friends.sendGoldRoleId.AddRange(p.SentGold);
            s.Send(friends);
            InitTasks(p);
            ResAllTaskInfo tasks = new ResAllTaskInfo();
            tasks.tasks.AddRange(p.Tasks);
            s.Send(tasks);
            ResMailInfoList mails = new ResMailInfoList();
            mails.mailList.AddRange(p.Mails);
            s.Send(mails);
            InitSignIn(p);
            DateTime now = DateTime.Now;
            ResSignInfo sign = new ResSignInfo { curDay = now.Day };
            sign.signInfo.AddRange(p.Signs);
            sign.rewardId.AddRange(p.SignRewards);
            s.Send(sign);
            ResNewPlayerSignInfo newSign = new ResNewPlayerSignInfo { curDay = (int)(now.Date - DateTimeOffset.FromUnixTimeSeconds(p.CreateTime).LocalDateTime.Date).TotalDays + 1 };
            newSign.newSignInfo.AddRange(p.NewSigns);
            s.Send(newSign);
            ResRuneBagInfo runes = new ResRuneBagInfo();
            runes.runes.AddRange(p.Runes);
            s.Send(runes);
            ResBoxList boxes = new ResBoxList();
            boxes.boxes.AddRange(p.Boxes);
            boxes.timeBoxes.AddRange(RunningBoxes(p));
            s.Send(boxes);
            ResChallengedList challenged = new ResChallengedList();
            challenged.ids.AddRange(p.Challenged);
            s.Send(challenged);
            s.Send(PveGold(p));
            ResCardInfo cards = new ResCardInfo();
            cards.cardInfo.AddRange(p.Cards);
            s.Send(cards);
            ResBuffRemainTime buffs = new ResBuffRemainTime();
            buffs.buff.AddRange(p.Buffs);
            s.Send(buffs);
            s.Send(InviteInfo(p));
            FriendState(p, 1);
        }

        void ClaimMail(Session s, long mailId)
        {
            MailInfo m = s.Role.Mails.FirstOrDefault(x => x.mailId == mailId);
            if (m == null || m.isAttachReceived) { return; }
            foreach (MailItem it in m.itemList) { Give(s, it.type, it.modelId, it.count); }
            m.isAttachReceived = true;
            m.isRead = true;
            m.itemList.Clear();
            s.Send(new ResReceiveSingleMailAttach { mailId = mailId });
        }

        /// <summary>A reward of the mail/reward types the client shows: 0 item, 1 experience, 2 money (modelId is the MoneyType).</summary>
        void Give(Session s, int type, int modelId, int count)
        {
            Role p = s.Role;
            if (type == 0)
            {
                BagItem item = p.Items.FirstOrDefault(x => x.modelId == modelId);
                bool isNew = item == null;
                if (isNew)
                {
                    item = new BagItem { id = p.Items.Count == 0 ? 1 : p.Items.Max(x => x.id) + 1, modelId = modelId };
                    p.Items.Add(item);
                }
                item.count += count;
                s.Send(new ResAddItem { id = item.id, modelId = modelId, count = item.count, isNew = isNew });
            }
            else if (type == 2)
            {
                switch (modelId)
                {
                    case (int)MoneyType.gold: p.Gold += count; break;
                    case (int)MoneyType.diamond: p.Diamond += count; break;
                    case (int)MoneyType.rmb: p.Rmb += count; break;
                    case (int)MoneyType.rune: p.Mwsp += count; break;
                }
                s.Send(new ResUpdateMoney { gold = p.Gold, diamond = p.Diamond, rmb = p.Rmb, mwsp = p.Mwsp });
            }
            else if (type == 1)
            {
                AddExp(s, count);
            }
            else
            {
                GameServerStandIn.Log("[game #" + s.Id + "] reward type " + type + " not kept yet");
            }
        }
    }
}
