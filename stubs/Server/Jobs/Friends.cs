// Stand-in for the game server's friends: requests, friend and follow lists, on-line states, free gold, invites.
using System.Collections.Generic;
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        const int FreeGold = 100;

        void RegisterFriends()
        {
            On<ReqAddFriend>((s, r) =>
            {
                Role o = FindRole(r.roleId);
                if (o == null || o == s.Role) { Tip(s, "玩家不存在"); return; }
                if (IsIn(s.Role.Friends, o)) { Tip(s, "该玩家已经是你的好友啦"); return; }
                if (IsIn(o.ReqAdds, s.Role)) { return; }
                PlayerForFriendInfo me = Info(s.Role);
                me.recent = r.description ?? "";
                o.ReqAdds.Add(me);
                SendTo(o, new ResFriendAddData { addData = me });
            });
            On<ReqAcceptFriendOneKey>((s, r) =>
            {
                s.Role.ReqAdds.RemoveAll(x => x.roleId == r.roleId);
                Role o = FindRole(r.roleId);
                if (!r.isAccept || o == null || IsIn(s.Role.Friends, o)) { return; }
                PlayerForFriendInfo of = Info(o), mf = Info(s.Role);
                s.Role.Friends.Add(of);
                o.Friends.Add(mf);
                o.ReqAdds.RemoveAll(x => x.roleId == s.Role.RoleId);
                s.Send(new ResFriendData { order = 1, friend = of });
                SendTo(o, new ResFriendData { order = 1, friend = mf });
            });
            On<ReqDeleteFriend>((s, r) =>
            {
                Role o = FindRole(r.roleId);
                if (o == null || !IsIn(s.Role.Friends, o)) { return; }
                s.Role.Friends.RemoveAll(x => x.roleId == o.RoleId);
                o.Friends.RemoveAll(x => x.roleId == s.Role.RoleId);
                s.Send(new ResFriendData { order = 2, friend = Info(o) });
                SendTo(o, new ResFriendData { order = 2, friend = Info(s.Role) });
            });
            // order 1 follows, 2 stops following.
            On<ReqAddHiddenLover>((s, r) =>
            {
                Role o = FindRole(r.roleId);
                if (o == null || (r.order == 1) == IsIn(s.Role.HiddenLovers, o)) { return; }
                PlayerForFriendInfo info = Info(o);
                if (r.order == 1) { s.Role.HiddenLovers.Add(info); } else { s.Role.HiddenLovers.RemoveAll(x => x.roleId == o.RoleId); }
                s.Send(new ResHiddenLoverData { order = r.order, hiddenLover = info });
            });
            // sendType 0: a mall gift (Jobs/Mall.cs); 1: the day's free gold to a friend, who finds it in a friend mail.
            On<ReqSendGift>((s, r) =>
            {
                if (r.sendType == 0) { MallGift(s, r); return; }
                if (r.sendType != 1) { return; }
                Role o = FindRole(r.toRoleId);
                if (o == null || !IsIn(s.Role.Friends, o) || s.Role.SentGold.Contains(o.RoleId)) { Tip(s, "今天已经赠送过了"); return; }
                s.Role.SentGold.Add(o.RoleId);
                s.Send(new ResSendGoldResult { toRoleId = o.RoleId });
                Deliver(o, NewMail(Store, 1, s.Role.RoleId, s.Role.Name, s.Role.HeadId, "好友赠送", s.Role.Name + "送给你一些金币", new MailItem { type = 2, modelId = 0, count = FreeGold }));
            });
            On<ReqAddInviter>((s, r) =>
            {
                Role o = FindRole(r.roleId);
                if (o == null || o == s.Role || s.Role.InviterId != 0) { Tip(s, "推荐码无效"); return; }
                s.Role.InviterId = o.RoleId;
                s.Send(new ResAddInviter { referrerId = o.RoleId });
                Session os = SessionOf(o);
                if (os != null) { os.Send(InviteInfo(o)); }
            });
            // Type 1 rows reward the inviter by the number invited, type 2 the invited by level.
            On<ReqInviteReward>((s, r) =>
            {
                t_friendinviteBean b = Table<t_friendinviteBean>().FirstOrDefault(x => x.t_id == r.rewardId);
                Role p = s.Role;
                if (b == null || p.InviteRewards.Contains(b.t_id) || (b.t_type == 1 ? Invited(p) < b.t_parm : p.InviterId == 0 || p.Level < b.t_parm))
                {
                    Tip(s, "条件未达成");
                    return;
                }
                p.InviteRewards.Add(b.t_id);
                if (b.t_award_money != 0) { Give(s, 2, b.t_award_money_type, b.t_award_money); }
                else { string[] it = b.t_award_item.Split('_'); Give(s, 0, int.Parse(it[0]), int.Parse(it[1])); }
                s.Send(new ResInviteReward { rewardId = b.t_id });
            });
        }

        static bool IsIn(List<PlayerForFriendInfo> list, Role r)
        {
            return list.Any(x => x.roleId == r.RoleId);
        }

        PlayerForFriendInfo Info(Role r)
        {
            return new PlayerForFriendInfo
            {
                roleId = r.RoleId, name = r.Name, level = r.Level, sex = r.Sex, state = SessionOf(r) != null ? 1 : PlayerState.HIDDEN,
                headIcon = r.HeadId, headType = r.HeadType, userHead = r.HeadUrl, recent = r.Sign,
            };
        }

        void SendTo(Role r, object msg)
        {
            Session s = SessionOf(r);
            if (s != null) { s.Send(msg); }
        }

        int Invited(Role r)
        {
            return Store.All.Count(x => x.Role != null && x.Role.InviterId == r.RoleId);
        }

        ResInviteInfo InviteInfo(Role r)
        {
            ResInviteInfo res = new ResInviteInfo { otherId = r.InviterId, inviteCount = Invited(r) };
            res.awardList.AddRange(r.InviteRewards);
            return res;
        }

        /// <summary>A player came (state 1) or went (PlayerState.HIDDEN): the lists that hold it change and their on-line owners hear of it.</summary>
        void FriendState(Role r, int state)
        {
            foreach (Account a in Store.All.Where(x => x.Role != null && x.Role != r))
            {
                bool held = false;
                foreach (PlayerForFriendInfo f in a.Role.Friends.Concat(a.Role.HiddenLovers).Where(x => x.roleId == r.RoleId))
                {
                    f.state = state;
                    held = true;
                }
                if (held) { SendTo(a.Role, new ResUpdatePlayerState { roleId = r.RoleId, state = state }); }
            }
        }
    }
}
