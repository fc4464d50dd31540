// Stand-in for the game server's profile handling (rename, signature, sex, head, voice, info, hero and battle reports) and the space HTTP paths.
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterProfile()
        {
            // A taken or empty name is refused; a rename costs what t_global 1038 says ("type_id_count": 0 money, 1 item).
            On<ReqChangePlayerName>((s, r) =>
            {
                string name = (r.name ?? "").Trim();
                if (name == "" || Store.Find(x => x.Role != null && x.Role != s.Role && x.Role.Name == name) != null)
                {
                    Tip(s, "该名字已被使用");
                    return;
                }
                t_globalBean cost = Table<t_globalBean>().FirstOrDefault(x => x.t_id == 1038);
                string[] c = cost == null || string.IsNullOrEmpty(cost.t_string_param) ? null : cost.t_string_param.Split('_');
                if (c != null)
                {
                    int id = int.Parse(c[1]), count = int.Parse(c[2]);
                    BagItem item = s.Role.Items.FirstOrDefault(x => x.modelId == id);
                    if (c[0] == "0" ? Money(s.Role, id) < count : item == null || item.count < count)
                    {
                        Tip(s, "改名所需消耗不足");
                        return;
                    }
                    if (c[0] == "0") { Give(s, 2, id, -count); } else { TakeItem(s, item, count); }
                }
                s.Role.Name = name;
                s.Send(new ResChangePlayerName { name = name });
            });
            On<ReqChangePlayerSignature>((s, r) =>
            {
                s.Role.Sign = r.content ?? "";
                s.Send(new ResChangePlayerSignature { content = s.Role.Sign });
            });
            On<ReqChangePlayerSex>((s, r) =>
            {
                s.Role.Sex = 1 - s.Role.Sex;
                s.Send(new ResChangePlayerSex { sex = s.Role.Sex });
            });
            On<ReqChangeHeadId>((s, r) =>
            {
                s.Role.HeadId = r.headId;
                s.Role.HeadType = 0;
                s.Send(new ResChangeHeadId { headId = r.headId });
            });
            // The picture itself went to the login server's SubmitHeadIcon; this records its address.
            On<ReqUploadHeadIcon>((s, r) =>
            {
                s.Role.HeadUrl = r.headUrl ?? "";
                s.Role.HeadType = 1;
            });
            On<ReqUploadVoice>((s, r) =>
            {
                s.Role.Voice = r.voice;
                s.Send(new ResUploadVoice { result = r.voice != null && r.voice.Length > 0 });
            });
            // Counts and rates come from the battles the role finished (Role.Battles, Role.Mvps).
            On<ReqPlayerInfo>((s, r) =>
            {
                Role o = FindRole(r.roleId);
                if (o == null)
                {
                    Tip(s, "玩家不存在");
                    return;
                }
                s.Send(new ResLookPlayerInfo
                {
                    roleId = o.RoleId, name = o.Name, level = o.Level, sex = o.Sex, sign = o.Sign, headId = o.HeadId, headType = o.HeadType,
                    headUrl = o.HeadUrl, voice = o.Voice, friends = o.Friends.Count,
                    becareds = Store.All.Count(x => x.Role != null && x.Role.Friends.Any(f => f.roleId == o.RoleId)),
                    totalCount = o.Battles.Count, winRate = WinRate(o.Battles), mvp = o.Mvps,
                    help = o.Battles.Sum(b => b.helpCount), ace = o.Battles.Sum(b => b.killCount),
                });
            });
            // The three heroes played most, with their games and win rate.
            On<ReqHeroReport>((s, r) =>
            {
                ResHeroReport res = new ResHeroReport();
                Role o = FindRole(r.roleId);
                if (o != null)
                {
                    res.mostUsedHero.AddRange(o.Battles.GroupBy(b => b.heroId).OrderByDescending(g => g.Count()).Take(3)
                        .Select(g => new MostUsedHero { heroId = g.Key, totalCount = g.Count(), winRate = WinRate(g.ToList()) }));
                }
                s.Send(res);
            });
            // The last twenty battles, newest first.
            On<ReqBattleReport>((s, r) =>
            {
                ResBattleReport res = new ResBattleReport();
                Role o = FindRole(r.roleId);
                if (o != null) { res.report.AddRange(o.Battles.OrderByDescending(b => b.time).Take(20)); }
                s.Send(res);
            });
        }

        static int WinRate(List<BattleReport> battles)
        {
            return battles.Count == 0 ? 0 : battles.Count(b => b.win) * 100 / battles.Count;
        }
    }

    public partial class GameServerStandIn
    {
        int mMoodPosts;

        /// <summary>The space paths of t_global 1052/1053/1057/1058, answered as plain text; null for any other path.</summary>
        string SpacePath(string path, Dictionary<string, string> q)
        {
            string v;
            Account a = q.TryGetValue("id", out v) ? Store.Find(x => x.Role != null && x.Role.RoleId.ToString() == v) : null;
            Role p = a == null ? null : a.Role;
            switch (path)
            {
                case "Space/mood":
                    if (p == null) { return "0"; }
                    p.Moods.Add(q.TryGetValue("text", out v) ? v : "");
                    p.MoodTime = DateTime.UtcNow;
                    return "1";
                case "Space/count":
                    mMoodPosts += q.TryGetValue("num", out v) && int.TryParse(v, out int n) ? n : 0;
                    return mMoodPosts.ToString();
                case "Space/isUpdate":
                    // 1 when a friend posted a mood since the player last left the space.
                    return p != null && p.Friends.Any(f => { Account o = Store.Find(x => x.Role != null && x.Role.RoleId == f.roleId); return o != null && o.Role.MoodTime > p.SpaceSeen; }) ? "1" : "0";
                case "Space/leave":
                    if (p != null) { p.SpaceSeen = DateTime.UtcNow; }
                    return "1";
            }
            return null;
        }
    }
}
