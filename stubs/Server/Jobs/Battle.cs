// Stand-in for the game server's battle: a plain simulation on the map grid (moves echoed, bombs burst after their
// fuse, players trapped, saved, killed and revived, scores and the end of the match).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    /// <summary>One role in a battle; positions are server points (cells, x right, y down, a cell's centre at +0.5).</summary>
    public class Fighter
    {
        public Session S;
        public MatchRole Info;
        public float X, Y, SpawnX, SpawnY;
        public int DirX, DirY = 1, Speed = 168, Mp = 100, Pops = 2, Power = 1, ItemId, ItemCount, Loaded;
        public bool Moving, Locked, Dead;
        public DateTime MoveAt;
        public Fighter LockedBy;
        public readonly Dictionary<int, DateTime> Cooldowns = new Dictionary<int, DateTime>();
        public BattleRoleInfo Stats;
        public int Camp { get { return Info.camp; } }
    }

    public class Bomb
    {
        public long Id;
        public Fighter Owner;
        public int X, Y, Power;
        public bool Burst;
    }

    /// <summary>A battle's state and rules; timers go through the after callback, messages to the players' sessions.</summary>
    public class Fight
    {
        public const double Fuse = 2.5, LockTime = 3;
        public const int MaxHp = 100, MaxMp = 100;
        public readonly int Type, ChallengeId, MapId, W, H, Unit;
        public readonly t_mapBean Map;
        public readonly List<Fighter> Fighters = new List<Fighter>();
        public readonly List<Bomb> Bombs = new List<Bomb>();
        public readonly List<DropItemInfo> Drops = new List<DropItemInfo>();
        public readonly int[] Scores = new int[4];
        public readonly int[,] Obs;
        public readonly long[,] ObsId;
        public bool Started, Over;
        public Action<Fight> Ended;
        readonly string mRoot;
        readonly Action<double, Action> mAfter;
        long mNextObjectId = 1L << 40;
        readonly Random mRandom = new Random();

        public Fight(string assetsRoot, Action<double, Action> after, int mapId, int type, int challengeId)
        {
            mRoot = assetsRoot;
            mAfter = after;
            MapId = mapId;
            Type = type;
            ChallengeId = challengeId;
            Map = GameServer.Table<t_mapBean>(mRoot).FirstOrDefault(x => x.id == mapId);
            JsonElement cfg = JsonDocument.Parse(File.ReadAllText(Path.Combine(mRoot, "MapAssets", "Config", Map.mapBytes))).RootElement;
            W = cfg.GetProperty("width").GetInt32();
            H = cfg.GetProperty("height").GetInt32();
            Unit = cfg.GetProperty("unit").GetInt32();
            Obs = new int[W, H];
            ObsId = new long[W, H];
            long id = 1;
            foreach (JsonElement o in cfg.GetProperty("data").EnumerateArray())
            {
                int x = o.GetProperty("x").GetInt32(), y = o.GetProperty("y").GetInt32();
                Obs[x, y] = o.GetProperty("id").GetInt32();
                ObsId[x, y] = id++;
            }
        }

        /// <summary>Places a role by its camp in a corner of the map, team mates beside it.</summary>
        public Fighter Add(MatchRole r, Session s, int itemId, int itemCount)
        {
            int n = Fighters.Count(f => f.Camp == r.camp);
            int cx = r.camp == 1 || r.camp == 2 ? W - 1 : 0, cy = r.camp == 1 || r.camp == 3 ? H - 1 : 0;
            int x = cx + (n == 1 ? (cx == 0 ? 1 : -1) : 0), y = cy + (n == 2 ? (cy == 0 ? 1 : -1) : 0);
            Fighter f = new Fighter { S = s, Info = r, X = x + 0.5f, Y = y + 0.5f, ItemId = itemId, ItemCount = itemCount };
            f.SpawnX = f.X;
            f.SpawnY = f.Y;
            f.Stats = new BattleRoleInfo { roleId = r.roleId, name = r.name, level = r.level, heroId = r.heroId, skinId = r.skinId };
            Fighters.Add(f);
            return f;
        }

        public ResMapAllInfo AllInfo()
        {
            ResMapAllInfo res = new ResMapAllInfo { mapId = MapId, type = Type };
            for (int x = 0; x < W; x++)
                for (int y = 0; y < H; y++)
                    if (Obs[x, y] != 0) { res.obss.Add(new MapObs { id = ObsId[x, y], modelId = Obs[x, y], x = x, y = y }); }
            foreach (Fighter f in Fighters)
            {
                res.roles.Add(new MapRole
                {
                    roleId = f.Info.roleId, x = f.X, y = f.Y, dirX = f.DirX, dirY = f.DirY, speed = f.Speed, maxHp = MaxHp, curHp = MaxHp, name = f.Info.name,
                    camp = f.Camp, heroId = f.Info.heroId, maxMp = MaxMp, curMp = f.Mp, curPopCount = f.Pops, level = f.Info.level, skinId = f.Info.skinId,
                    carryItemId = f.ItemId, carryItemCount = f.ItemCount,
                });
            }
            return res;
        }

        public Fighter Of(long roleId) { return Fighters.FirstOrDefault(f => f.Info.roleId == roleId); }

        void All(object msg, Fighter except = null)
        {
            foreach (Fighter f in Fighters) { if (f != except) { Send(f, msg); } }
        }

        static void Send(Fighter f, object msg)
        {
            if (f.S != null && !f.S.Closed) { f.S.Send(msg); }
        }

        bool Blocked(int x, int y)
        {
            return x < 0 || y < 0 || x >= W || y >= H || Obs[x, y] != 0 || Bombs.Any(b => b.X == x && b.Y == y);
        }

        /// <summary>Where a moving role is now: from its last reported point along its direction at its speed, up to a blocked cell.</summary>
        public void Pos(Fighter f, out float x, out float y)
        {
            x = f.X;
            y = f.Y;
            if (!f.Moving) { return; }
            for (double left = Math.Min((DateTime.UtcNow - f.MoveAt).TotalSeconds * f.Speed / Unit, W + H); left > 0; left -= 0.1)
            {
                float s = (float)Math.Min(0.1, left), nx = x + f.DirX * s, ny = y + f.DirY * s;
                if (((int)nx != (int)x || (int)ny != (int)y || nx < 0 || ny < 0) && Blocked(nx < 0 ? -1 : (int)nx, ny < 0 ? -1 : (int)ny)) { break; }
                x = nx;
                y = ny;
            }
        }

        public void Move(Fighter f, Vec3 cur, Vec3 dir)
        {
            if (f.Dead || f.Locked || !Started) { return; }
            f.X = cur.x;
            f.Y = cur.z;
            f.DirX = (int)dir.x;
            f.DirY = (int)dir.z;
            f.Moving = true;
            f.MoveAt = DateTime.UtcNow;
            All(new ResMove { roleId = f.Info.roleId, curVec = cur, dir = dir }, f);
            Touch(f);
        }

        public void Stop(Fighter f, Vec3 at)
        {
            if (f.Dead || f.Locked || !Started) { return; }
            f.X = at.x;
            f.Y = at.z;
            f.Moving = false;
            All(new ResStopMove { roleId = f.Info.roleId, curVec = at }, f);
            Touch(f);
        }

        /// <summary>A broken box leaves one of t_map.drop_item (chosen by the cell) with t_map.drop_rate percent.</summary>
        void Drop(int x, int y)
        {
            string[] items = Map.drop_item.Split(';').Where(i => i != "").ToArray();
            if (items.Length == 0 || mRandom.Next(100) >= Map.drop_rate) { return; }
            DropItemInfo d = new DropItemInfo { id = mNextObjectId++, itemId = int.Parse(items[(x + y) % items.Length]), x = x + 0.5f, y = y + 0.5f };
            Drops.Add(d);
            Vec3 at = new Vec3 { x = d.x, z = d.y };
            mAfter(0, () => All(new ResDropItem { id = d.id, itemId = d.itemId, point = at, pos = at }));
        }

        /// <summary>A role on a drop picks it up: t_item.t_params1 1 is one bubble more, 2 one cell more of blast.</summary>
        void Pick(Fighter f, float x, float y)
        {
            foreach (DropItemInfo d in Drops.Where(d => (int)d.x == (int)x && (int)d.y == (int)y).ToList())
            {
                Drops.Remove(d);
                int kind = GameServer.Table<t_itemBean>(mRoot).FirstOrDefault(x => x.t_id == d.itemId).t_params1;
                if (kind == 1) { f.Pops++; }
                if (kind == 2) { f.Power++; }
                All(new ResPickDropItem { id = d.id, roleId = f.Info.roleId });
                Send(f, new ResSynPopoCount { popoCount = f.Pops - Bombs.Count(b => b.Owner == f) });
            }
        }

        /// <summary>A role reaching a trapped one saves a team mate or finishes an enemy.</summary>
        void Touch(Fighter f)
        {
            float x, y;
            Pos(f, out x, out y);
            Pick(f, x, y);
            foreach (Fighter o in Fighters.Where(o => o != f && o.Locked && !o.Dead && (int)o.X == (int)x && (int)o.Y == (int)y).ToList())
            {
                if (o.Camp == f.Camp)
                {
                    o.Locked = false;
                    f.Stats.helpCount++;
                    o.Stats.unLockCount++;
                    All(new ResBeSaved { roleId = o.Info.roleId });
                }
                else
                {
                    All(new ResBeAttact { roleId = o.Info.roleId, die = true, targetPos = new Vec3 { x = o.X, z = o.Y } });
                    Kill(o, f);
                }
            }
            CheckEnd();
        }

        public Bomb PlaceBomb(Fighter f)
        {
            if (f.Dead || f.Locked || !Started || Over || Bombs.Count(b => b.Owner == f) >= f.Pops) { return null; }
            float x, y;
            Pos(f, out x, out y);
            if (Bombs.Any(b => b.X == (int)x && b.Y == (int)y)) { return null; }
            Bomb bomb = new Bomb { Id = mNextObjectId++, Owner = f, X = (int)x, Y = (int)y, Power = f.Power };
            Bombs.Add(bomb);
            f.Stats.busyCount++;
            All(new ResCreatePop { id = bomb.Id, itemId = GameServer.Table<t_bombBean>(mRoot)[0].t_id, vec = new Vec3 { x = bomb.X + 0.5f, z = bomb.Y + 0.5f }, power = bomb.Power });
            Send(f, new ResSynPopoCount { popoCount = f.Pops - Bombs.Count(b => b.Owner == f) });
            mAfter(Fuse, () => { if (!bomb.Burst && !Over) { Burst(bomb); } });
            return bomb;
        }

        /// <summary>
        /// Bursts the bomb and every bomb its blast reaches: the blast runs its power in cells each way, stops at a wall,
        /// breaks the first box it meets; roles in it are trapped, or die if already trapped.
        /// </summary>
        public ResBombDame Burst(Bomb first)
        {
            ResBombDame res = new ResBombDame();
            HashSet<long> cells = new HashSet<long>();
            Queue<Bomb> queue = new Queue<Bomb>();
            first.Burst = true;
            queue.Enqueue(first);
            while (queue.Count > 0)
            {
                Bomb b = queue.Dequeue();
                Bombs.Remove(b);
                res.bombIds.Add(b.Id);
                cells.Add(b.X * 1000 + b.Y);
                foreach (int[] d in new[] { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } })
                {
                    for (int i = 1; i <= b.Power; i++)
                    {
                        int x = b.X + d[0] * i, y = b.Y + d[1] * i;
                        if (x < 0 || y < 0 || x >= W || y >= H) { break; }
                        Bomb other = Bombs.FirstOrDefault(o => o.X == x && o.Y == y && !o.Burst);
                        if (other != null)
                        {
                            other.Burst = true;
                            queue.Enqueue(other);
                            break;
                        }
                        if (Obs[x, y] != 0)
                        {
                            if (GameServer.Table<t_mapObsBean>(mRoot).FirstOrDefault(o => o.id == Obs[x, y]).destory == 1)
                            {
                                res.damages.Add(new DamageData { id = ObsId[x, y], die = true });
                                Obs[x, y] = 0;
                                Drop(x, y);
                            }
                            break;
                        }
                        cells.Add(x * 1000 + y);
                    }
                }
            }
            foreach (Fighter f in Fighters.Where(f => !f.Dead).ToList())
            {
                float x, y;
                Pos(f, out x, out y);
                if (!cells.Contains((int)x * 1000 + (int)y)) { continue; }
                if (f.Locked)
                {
                    res.damages.Add(new DamageData { id = f.Info.roleId, die = true });
                    Kill(f, first.Owner);
                    continue;
                }
                f.X = x;
                f.Y = y;
                f.Moving = false;
                f.Locked = true;
                f.LockedBy = first.Owner;
                if (first.Owner.Camp != f.Camp) { first.Owner.Stats.lockCount++; }
                res.damages.Add(new DamageData { id = f.Info.roleId, belock = true, x = x, y = y });
                Fighter trapped = f;
                mAfter(LockTime, () =>
                {
                    if (!trapped.Locked || trapped.Dead || Over) { return; }
                    All(new ResBeAttact { roleId = trapped.Info.roleId, die = true, targetPos = new Vec3 { x = trapped.X, z = trapped.Y } });
                    Kill(trapped, trapped.LockedBy);
                    CheckEnd();
                });
            }
            All(res);
            foreach (Fighter f in Fighters) { Send(f, new ResSynPopoCount { popoCount = f.Pops - Bombs.Count(b => b.Owner == f) }); }
            CheckEnd();
            return res;
        }

        /// <summary>A death scores for the killer's camp if it is another camp; the role comes back at its spawn after t_map.reliveTime.</summary>
        void Kill(Fighter f, Fighter killer)
        {
            f.Dead = true;
            f.Locked = false;
            f.Moving = false;
            if (killer != null && killer.Camp != f.Camp)
            {
                killer.Stats.touchCount++;
                Scores[killer.Camp]++;
                ResUpdateBattleInfo score = new ResUpdateBattleInfo();
                score.infos.AddRange(Fighters.Select(x => x.Camp).Distinct().Select(c => new ResUpdateBattleInfo.ScoreInfo { camp = c, score = Scores[c] }));
                All(score);
            }
            mAfter(Map.reliveTime / 1000.0, () =>
            {
                if (Over || !Fighters.Contains(f)) { return; }
                f.Dead = false;
                f.X = f.SpawnX;
                f.Y = f.SpawnY;
                All(new ResRelive { roleId = f.Info.roleId, maxHp = MaxHp, curHp = MaxHp, x = f.X, y = f.Y });
            });
        }

        void CheckEnd()
        {
            int reach = Map.calcReachCount;
            if (!Over && reach > 0 && Scores.Any(s => s >= reach)) { Finish(); }
        }

        public bool UseSkill(Fighter f, ReqUseSkill r)
        {
            t_heroBean hero = GameServer.Table<t_heroBean>(mRoot).FirstOrDefault(x => x.t_id == f.Info.heroId);
            t_skillBean skill = GameServer.Table<t_skillBean>(mRoot).FirstOrDefault(x => x.t_id == r.skillId);
            DateTime ready;
            if (f.Dead || f.Locked || !Started || skill == null || (hero.t_skill1_ID != skill.t_id && hero.t_skill2_ID != skill.t_id)
                || f.Mp < skill.t_cost_mp || (f.Cooldowns.TryGetValue(r.skillId, out ready) && ready > DateTime.UtcNow)) { return false; }
            f.Mp -= skill.t_cost_mp;
            f.Cooldowns[r.skillId] = DateTime.UtcNow.AddMilliseconds(skill.t_cooldown);
            Send(f, new ResSynMP { roleId = f.Info.roleId, maxMp = MaxMp, curMp = f.Mp });
            ResUseSkill res = new ResUseSkill { roleId = f.Info.roleId, skillId = r.skillId, dir = r.dir, startPos = r.startPos };
            res.movePos.AddRange(r.movePos);
            All(res);
            return true;
        }

        /// <summary>The carried item (a speed item) is used up one at a time.</summary>
        public bool UseItem(Fighter f, int itemId)
        {
            if (f.Dead || f.Locked || !Started || f.ItemId != itemId || f.ItemCount <= 0) { return false; }
            f.ItemCount--;
            f.Speed += Unit;
            Send(f, new ResBattleUseItemRes { count = f.ItemCount });
            All(new ResSynRoleSpeed { roleId = f.Info.roleId, speed = f.Speed });
            return true;
        }

        /// <summary>Each player's load progress goes to all; when every player has loaded the battle starts for t_map.run_time seconds.</summary>
        public void Loading(Fighter f, int amount)
        {
            if (f.Loaded == 0)
            {
                foreach (Fighter o in Fighters.Where(o => o.S == null)) { Send(f, new ResLoadMapState { roleID = o.Info.roleId, amount = 100 }); }
            }
            f.Loaded = Math.Max(f.Loaded, amount);
            All(new ResLoadMapState { roleID = f.Info.roleId, amount = amount });
            if (Started || Fighters.Any(o => o.S != null && o.Loaded < 100)) { return; }
            Started = true;
            All(new ResStartBattle());
            All(new ResGameOverRemainTime { type = 0, remainTime = Map.run_time });
            foreach (Fighter o in Fighters) { Send(o, new ResSynPopoCount { popoCount = o.Pops }); }
            mAfter(Map.run_time, () => { if (!Over) { Finish(); } });
        }

        /// <summary>The camp with the most kills wins (none on a tie); each player gets ResMapBattleInfo with t_map's win or lose rewards.</summary>
        public void Finish()
        {
            Over = true;
            int best = Scores.Max();
            int winner = Scores.Count(s => s == best) == 1 ? Array.IndexOf(Scores, best) : -1;
            Dictionary<int, ResMapBattleInfo.CampInfo> camps = new Dictionary<int, ResMapBattleInfo.CampInfo>();
            foreach (Fighter f in Fighters)
            {
                ResMapBattleInfo.CampInfo c;
                if (!camps.TryGetValue(f.Camp, out c)) { camps[f.Camp] = c = new ResMapBattleInfo.CampInfo { score = Scores[f.Camp] }; }
                f.Stats.mvpScore = f.Stats.touchCount * 2 + f.Stats.helpCount + f.Stats.lockCount;
                c.members.Add(f.Stats);
            }
            foreach (Fighter f in Fighters.Where(f => f.S != null))
            {
                foreach (string pair in (f.Camp == winner ? Map.sucReward : Map.failReward).Split(';').Where(p => p.Contains('_')))
                {
                    string[] p = pair.Split('_');
                    f.Stats.reward.Add(new BattleRoleInfo.BattleItemInfo { itemId = int.Parse(p[0]), count = int.Parse(p[1]) });
                }
            }
            foreach (Fighter f in Fighters.Where(f => f.S != null))
            {
                ResMapBattleInfo res = new ResMapBattleInfo { type = Type, isWin = f.Camp == winner, challengeId = ChallengeId, selfCamp = camps[f.Camp] };
                res.otherCamps.AddRange(camps.Where(c => c.Key != f.Camp).Select(c => c.Value));
                Send(f, res);
            }
            if (Ended != null) { Ended(this); }
        }
    }

    public partial class GameServer
    {
        readonly List<Fight> mFights = new List<Fight>();

        Fight FightOf(Session s)
        {
            return mFights.FirstOrDefault(f => !f.Over && f.Of(s.Role.RoleId) != null && f.Of(s.Role.RoleId).S == s);
        }

        void InFight(Session s, Action<Fight, Fighter> a)
        {
            Fight f = FightOf(s);
            if (f != null) { a(f, f.Of(s.Role.RoleId)); }
        }

        /// <summary>Rewards of a finished battle go to the bag; it joins the player's battle records (the profile's) and counts toward the battle tasks; a won challenge is recorded.</summary>
        void Ended(Fight fight)
        {
            mFights.Remove(fight);
            float mvp = fight.Fighters.Max(f => f.Stats.mvpScore);
            foreach (Fighter f in fight.Fighters.Where(f => f.S != null && !f.S.Closed))
            {
                foreach (BattleRoleInfo.BattleItemInfo it in f.Stats.reward) { Give(f.S, 0, it.itemId, it.count); }
                bool win = fight.Scores[f.Camp] == fight.Scores.Max() && fight.Scores.Count(x => x == fight.Scores.Max()) == 1;
                f.S.Role.Battles.Add(new BattleReport
                {
                    type = fight.Type, heroId = f.Info.heroId, win = win, killCount = f.Stats.touchCount, helpCount = f.Stats.helpCount, lockCount = f.Stats.lockCount,
                    time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                });
                if (mvp > 0 && f.Stats.mvpScore == mvp) { f.S.Role.Mvps++; }
                HeroExp(f.S, f.Info.heroId, win ? 30 : 10);
                CountTask(f.S, TaskBattle);
                if (win && (IsRobotMode(fight.Type) || fight.ChallengeId != 0))
                {
                    int gold = Math.Min(PveGold(f.S.Role).gold, int.Parse(Table<t_globalBean>().First(x => x.t_id == 1034).t_string_param));
                    f.S.Role.PveGold += gold;
                    Give(f.S, 2, 0, gold);
                    f.S.Send(PveGold(f.S.Role));
                }
                if (fight.ChallengeId != 0 && win && !f.S.Role.Challenged.Contains(fight.ChallengeId))
                {
                    f.S.Role.Challenged.Add(fight.ChallengeId);
                    f.S.Send(new ResAddChallenge { id = fight.ChallengeId });
                }
            }
        }

        /// <summary>The PVE gold still to earn today: t_global 1034's daily limit less what won PVE battles paid today.</summary>
        ResPveGoldRemain PveGold(Role p)
        {
            if (p.PveDay != DateTime.UtcNow.Date) { p.PveDay = DateTime.UtcNow.Date; p.PveGold = 0; }
            return new ResPveGoldRemain { gold = Table<t_globalBean>().First(x => x.t_id == 1034).t_int_param - p.PveGold };
        }

        /// <summary>The hero played gains experience, levelling up while t_hero_level has the next level and the exp reaches t_level_exp.</summary>
        void HeroExp(Session s, int heroId, int exp)
        {
            HeroInfo h = s.Role.Heroes.FirstOrDefault(x => x.heroId == heroId);
            if (h == null) { return; }
            h.exp += exp;
            Func<int, t_hero_levelBean> level = l => Table<t_hero_levelBean>().FirstOrDefault(r => r.t_job_id == heroId && r.t_level == l);
            while (level(h.level) != null && level(h.level + 1) != null && h.exp >= level(h.level).t_level_exp)
            {
                h.exp -= level(h.level).t_level_exp;
                h.level++;
            }
            s.Send(new ResUpdateHeroLevelInfo { heroId = heroId, level = h.level, exp = h.exp });
        }

        void RegisterBattle()
        {
            On<ReqLoadMapState>((s, r) => InFight(s, (f, me) => f.Loading(me, r.amount)));
            On<ReqMove>((s, r) => InFight(s, (f, me) => f.Move(me, r.curVec, r.dir)));
            On<ReqStopMove>((s, r) => InFight(s, (f, me) => f.Stop(me, r.vec)));
            On<ReqCreateBomB>((s, r) => InFight(s, (f, me) => f.PlaceBomb(me)));
            On<ReqUseSkill>((s, r) => InFight(s, (f, me) => f.UseSkill(me, r)));
            On<ReqBattleUseItem>((s, r) => InFight(s, (f, me) =>
            {
                if (!f.UseItem(me, r.itemId)) { return; }
                BagItem item = s.Role.Items.FirstOrDefault(x => x.modelId == r.itemId);
                if (item != null) { item.count--; }
            }));
            // Only a battle against robots (or a challenge) can be left; the player's place goes away.
            On<ReqQuitFight>((s, r) =>
            {
                Fight f = FightOf(s);
                bool suc = f != null && (IsRobotMode(f.Type) || f.Type == (int)ReqFightType.Challenge);
                if (suc)
                {
                    f.Fighters.Remove(f.Of(s.Role.RoleId));
                    if (!f.Fighters.Any(x => x.S != null))
                    {
                        f.Over = true;
                        mFights.Remove(f);
                    }
                }
                s.Send(new ResQuitFightRes { suc = suc });
            });
        }
    }
}
