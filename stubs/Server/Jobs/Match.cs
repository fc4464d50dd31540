// Stand-in for the game server's matching: rooms of players and robots, hero and item choice, ready, challenges.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    /// <summary>A match room before its battle: the roles by camp and the players' sessions.</summary>
    public class Room
    {
        public int Type;
        public readonly List<MatchRole> Roles = new List<MatchRole>();
        public readonly Dictionary<long, Session> Humans = new Dictionary<long, Session>();
        public bool Started;
    }

    public partial class GameServer
    {
        readonly List<Room> mRooms = new List<Room>();
        readonly List<KeyValuePair<DateTime, Action>> mTimers = new List<KeyValuePair<DateTime, Action>>();
        Thread mTicker;
        long mNextRobot = 5000000;

        /// <summary>Runs the action under the store's lock after the given seconds (callers hold the lock too).</summary>
        void After(double seconds, Action a)
        {
            mTimers.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow.AddSeconds(seconds), a));
            if (mTicker != null) { return; }
            mTicker = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(20);
                    lock (Store)
                    {
                        foreach (var t in mTimers.Where(t => t.Key <= DateTime.UtcNow).ToList())
                        {
                            mTimers.Remove(t);
                            try { t.Value(); } catch (Exception e) { GameServerStandIn.Log("[game] timer " + e.GetType().Name + ": " + e.Message); }
                        }
                        if (mTimers.Count == 0)
                        {
                            mTicker = null;
                            return;
                        }
                    }
                }
            }) { IsBackground = true };
            mTicker.Start();
        }

        static void SendAll(IEnumerable<Session> to, object msg)
        {
            foreach (Session s in to.ToList()) { if (!s.Closed) { s.Send(msg); } }
        }

        void RegisterMatch()
        {
            RegisterTeam();
            On<ReqMatch>((s, r) => Match(s, r.type));
            On<ReqCancelMatch>((s, r) =>
            {
                Room room = RoomOf(s);
                if (room == null || room.Started) { return; }
                MatchRole me = room.Roles.First(x => x.roleId == s.Role.RoleId);
                room.Humans.Remove(me.roleId);
                s.Send(new ResCancelMatchRes());
                if (room.Humans.Count == 0)
                {
                    mRooms.Remove(room);
                    return;
                }
                MatchRole robot = Robot(me.camp);
                room.Roles[room.Roles.IndexOf(me)] = robot;
                SendAll(room.Humans.Values, new ResRemoveMatchRole { roleId = me.roleId });
                SendAll(room.Humans.Values, new ResAddMatchRole { role = robot });
            });
            On<ReqSelectHero>((s, r) =>
            {
                Room room = RoomOf(s);
                t_heroBean hero = Table<t_heroBean>().FirstOrDefault(x => x.t_id == r.heroId);
                if (room == null || room.Started || hero == null) { return; }
                MatchRole me = room.Roles.First(x => x.roleId == s.Role.RoleId);
                me.heroId = r.heroId;
                me.skinId = r.skinId != 0 ? r.skinId : hero.t_default_skinId;
                SendAll(room.Humans.Values, new ResSelectHeroRes { roleID = me.roleId, data = me });
            });
            On<ReqSelectBattleItem>((s, r) =>
            {
                Room room = RoomOf(s);
                if (room == null || room.Started || (r.modelId != 0 && !s.Role.Items.Any(x => x.modelId == r.modelId && x.count > 0))) { return; }
                room.Roles.First(x => x.roleId == s.Role.RoleId).itemId = r.modelId;
                SendAll(room.Humans.Values, new ResSelectBattleItemRes { roleID = s.Role.RoleId, modelId = r.modelId });
            });
            On<ReqReady>((s, r) =>
            {
                Room room = RoomOf(s);
                if (room == null || room.Started) { return; }
                MatchRole me = room.Roles.First(x => x.roleId == s.Role.RoleId);
                me.ready = r.ready;
                SendAll(room.Humans.Values, new ResAddMatchRole { role = me });
                if (room.Roles.All(x => x.ready)) { StartRoom(room); }
            });
            On<ReqStartChallenge>((s, r) =>
            {
                t_ChallengeBean level = Table<t_ChallengeBean>().FirstOrDefault(x => x.t_id == r.id);
                if (level == null || RoomOf(s) != null || FightOf(s) != null) { return; }
                Room room = new Room { Type = (int)ReqFightType.Challenge };
                room.Roles.Add(Human(s, 0));
                room.Humans[s.Role.RoleId] = s;
                foreach (string m in level.t_monsters.Split(';').Where(x => x != ""))
                {
                    t_monsterBean mon = Table<t_monsterBean>().FirstOrDefault(x => x.t_id == int.Parse(m));
                    room.Roles.Add(new MatchRole { roleId = mNextRobot++, name = mon.t_name, level = 1, camp = 1, heroId = mon.t_heroId, skinId = mon.t_skinId, ready = true });
                }
                StartRoom(room, level.t_map, r.id);
            });
        }

        /// <summary>3v3 teams of up to three players; the first is the leader.</summary>
        readonly List<List<Session>> mTeams = new List<List<Session>>();

        List<Session> TeamOf(Session s)
        {
            return mTeams.FirstOrDefault(t => t.Contains(s));
        }

        static TeamMemberInfo Member(Session s, bool leader)
        {
            return new TeamMemberInfo { roleId = s.Role.RoleId, name = s.Role.Name, level = s.Role.Level, headIcon = s.Role.HeadId, headType = s.Role.HeadType, userHead = s.Role.HeadUrl, isLeader = leader };
        }

        static ResTeamInfo TeamInfo(List<Session> team)
        {
            ResTeamInfo res = new ResTeamInfo();
            res.members.AddRange(team.Select(x => Member(x, x == team[0])));
            return res;
        }

        /// <summary>Leaves the team: every member (the one leaving too) hears it, with the new leader if the leader left.</summary>
        void LeaveTeam(List<Session> team, Session s)
        {
            bool leader = team[0] == s;
            SendAll(team, new ResDeleteTeamMember { roleId = s.Role.RoleId, leaderId = leader && team.Count > 1 ? team[1].Role.RoleId : 0 });
            team.Remove(s);
            if (team.Count == 0) { mTeams.Remove(team); }
        }

        void RegisterTeam()
        {
            On<ReqStartTeam>((s, r) =>
            {
                List<Session> team = TeamOf(s);
                if (team == null)
                {
                    team = new List<Session> { s };
                    mTeams.Add(team);
                }
                s.Send(TeamInfo(team));
            });
            On<ReqTeamInvite>((s, r) =>
            {
                List<Session> team = TeamOf(s);
                Session to;
                lock (mSessions) { to = mSessions.FirstOrDefault(x => x.Role != null && x.Role.RoleId == r.roleId && !x.Closed); }
                if (team == null || to == null || team.Count >= 3 || TeamOf(to) != null) { Tip(s, "对方无法加入队伍"); return; }
                to.Send(new ResTeamInvite { inviter = Member(s, team[0] == s) });
            });
            On<ReqIsAgreeInvite>((s, r) =>
            {
                List<Session> team = mTeams.FirstOrDefault(t => t.Any(x => x.Role.RoleId == r.inviteId));
                if (!r.agree || team == null || team.Count >= 3 || TeamOf(s) != null) { return; }
                SendAll(team, new ResAddTeamMember { member = Member(s, false) });
                team.Add(s);
                s.Send(TeamInfo(team));
            });
            On<ReqKickTeamMember>((s, r) =>
            {
                List<Session> team = TeamOf(s);
                Session gone = team == null || team[0] != s ? null : team.FirstOrDefault(x => x.Role.RoleId == r.roleId && x != s);
                if (gone != null) { LeaveTeam(team, gone); }
            });
            On<ReqQuitTeam>((s, r) =>
            {
                List<Session> team = TeamOf(s);
                if (team != null) { LeaveTeam(team, s); }
            });
        }

        Room RoomOf(Session s)
        {
            return mRooms.FirstOrDefault(x => !x.Started && x.Humans.ContainsKey(s.Role.RoleId));
        }

        /// <summary>Camps and players per camp of each kind of match.</summary>
        static int[] Shape(int type)
        {
            switch ((ReqFightType)type)
            {
                case ReqFightType.Team: case ReqFightType.TeamRobot: return new[] { 2, 3 };
                case ReqFightType.ChaosFight: case ReqFightType.ChaosFightRobot: return new[] { 4, 1 };
                default: return new[] { 2, 1 };
            }
        }

        static bool IsRobotMode(int type)
        {
            return type == (int)ReqFightType.SoloRobot || type == (int)ReqFightType.TeamRobot || type == (int)ReqFightType.ChaosFightRobot || type == (int)ReqFightType.GuideMap;
        }

        /// <summary>
        /// Joins a waiting room of the same kind in a robot's place, or opens one filled with robots; the room starts when
        /// everyone is ready or its countdown (t_match.countDown) ends.
        /// </summary>
        void Match(Session s, int type)
        {
            t_matchBean match = Table<t_matchBean>().FirstOrDefault(x => x.id == type);
            if (match == null || RoomOf(s) != null || FightOf(s) != null) { return; }
            List<Session> team = type == (int)ReqFightType.Team ? TeamOf(s) : null;
            if (team != null)
            {
                if (team[0] != s) { return; }
                mTeams.Remove(team);
                Room tr = new Room { Type = type };
                foreach (Session m in team)
                {
                    tr.Roles.Add(Human(m, 0));
                    tr.Humans[m.Role.RoleId] = m;
                }
                while (tr.Roles.Count < 6) { tr.Roles.Add(Robot(tr.Roles.Count < 3 ? 0 : 1)); }
                OpenRoom(tr, match);
                return;
            }
            Room room = IsRobotMode(type) ? null : mRooms.FirstOrDefault(x => !x.Started && x.Type == type && x.Roles.Any(IsRobot));
            if (room != null)
            {
                MatchRole robot = room.Roles.First(IsRobot);
                MatchRole me = Human(s, robot.camp);
                room.Roles[room.Roles.IndexOf(robot)] = me;
                SendAll(room.Humans.Values, new ResRemoveMatchRole { roleId = robot.roleId });
                SendAll(room.Humans.Values, new ResAddMatchRole { role = me });
                room.Humans[me.roleId] = s;
            }
            else
            {
                int[] shape = Shape(type);
                room = new Room { Type = type };
                room.Roles.Add(Human(s, 0));
                room.Humans[s.Role.RoleId] = s;
                for (int i = 1; i < shape[0] * shape[1]; i++) { room.Roles.Add(Robot(i / shape[1])); }
                OpenRoom(room, match);
                return;
            }
            ResMatchRoles res = new ResMatchRoles { type = type };
            res.roles.AddRange(room.Roles);
            s.Send(res);
        }

        /// <summary>Its players get the room; it starts by itself when its countdown (t_match.countDown) ends.</summary>
        void OpenRoom(Room room, t_matchBean match)
        {
            mRooms.Add(room);
            int countDown = match.countDown;
            After(countDown - 5, () => { if (!room.Started && mRooms.Contains(room)) { SendAll(room.Humans.Values, new ResSendMatchRemain5()); } });
            After(countDown, () => { if (!room.Started && mRooms.Contains(room)) { StartRoom(room); } });
            ResMatchRoles res = new ResMatchRoles { type = room.Type };
            res.roles.AddRange(room.Roles);
            SendAll(room.Humans.Values, res);
        }

        bool IsRobot(MatchRole r)
        {
            return r.roleId >= 5000000;
        }

        MatchRole Human(Session s, int camp)
        {
            HeroInfo own = s.Role.Heroes.FirstOrDefault();
            t_heroBean hero = own != null ? Table<t_heroBean>().FirstOrDefault(x => x.t_id == own.heroId) : Table<t_heroBean>().First();
            int skin = own != null && own.skinId != 0 ? own.skinId : hero.t_default_skinId;
            return new MatchRole { roleId = s.Role.RoleId, name = s.Role.Name, level = s.Role.Level, camp = camp, heroId = hero.t_id, skinId = skin };
        }

        MatchRole Robot(int camp)
        {
            List<t_robot_nameBean> names = Table<t_robot_nameBean>();
            List<t_heroBean> heroes = Table<t_heroBean>();
            long id = mNextRobot++;
            t_heroBean hero = heroes[(int)(id % heroes.Count)];
            return new MatchRole { roleId = id, name = names[(int)(id % names.Count)].name, level = 1, camp = camp, heroId = hero.t_id, skinId = hero.t_default_skinId, ready = true };
        }

        /// <summary>The room's battle on one of its match's maps (or the challenge's map): every player gets ResMapAllInfo.</summary>
        void StartRoom(Room room, int mapId = 0, int challengeId = 0)
        {
            room.Started = true;
            mRooms.Remove(room);
            t_matchBean match = Table<t_matchBean>().First(x => x.id == room.Type);
            if (mapId == 0)
            {
                string[] maps = match.maps.Split(';');
                mapId = int.Parse(maps[new Random().Next(maps.Length)]);
            }
            Fight f = new Fight(mOwner.AssetsRoot, After, mapId, room.Type, challengeId) { Ended = Ended };
            foreach (MatchRole r in room.Roles)
            {
                Session s;
                room.Humans.TryGetValue(r.roleId, out s);
                BagItem item = s == null ? null : s.Role.Items.FirstOrDefault(x => x.modelId == r.itemId);
                f.Add(r, s, item == null ? 0 : item.modelId, item == null ? 0 : Math.Min(item.count, match.useItemCount));
            }
            mFights.Add(f);
            ResMapAllInfo all = f.AllInfo();
            SendAll(room.Humans.Values, all);
        }
    }
}
