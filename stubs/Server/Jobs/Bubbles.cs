// Stand-in for the game server's bubbles: unlocking one whose t_bombBean conditions are met, and combining it to the next level.
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterBubbles()
        {
            On<ReqOpenBombLock>((s, r) =>
            {
                Role p = s.Role;
                t_bombBean b = Table<t_bombBean>().FirstOrDefault(x => x.t_id == r.id);
                int[][] need = b == null ? null : new[] { new[] { b.unlock1, b.unlock1_level }, new[] { b.unlock2, b.unlock2_level }, new[] { b.unlock3, b.unlock3_level } }
                    .Where(x => x[0] != 0).ToArray();
                if (need == null || need.Length == 0 || p.Bombs.Any(x => x.id == r.id) || !need.All(n => p.Bombs.Any(x => x.id == n[0] && x.level >= n[1])))
                {
                    Tip(s, "未满足解锁条件");
                    return;
                }
                MsgBombInfo bomb = new MsgBombInfo { id = r.id, level = 1, reminTime = -1 };
                p.Bombs.Add(bomb);
                s.Send(new ResOpenBombLock { bomb = bomb });
            });
            // The materials and money of t_bomb_levelBean (id = bomb * 100 + level) raise the level by one.
            On<ReqSmelt>((s, r) =>
            {
                Role p = s.Role;
                MsgBombInfo bomb = p.Bombs.FirstOrDefault(x => x.id == r.id);
                t_bombBean b = Table<t_bombBean>().FirstOrDefault(x => x.t_id == r.id);
                t_bomb_levelBean lv = bomb == null ? null : Table<t_bomb_levelBean>().FirstOrDefault(x => x.id == bomb.id * 100 + bomb.level);
                if (b == null || lv == null || bomb.level >= b.t_maxLevel) { return; }
                int[][] mats = new[] { new[] { lv.smelt1, lv.smelt1_count }, new[] { lv.smelt2, lv.smelt2_count }, new[] { lv.smelt3, lv.smelt3_count }, new[] { lv.smelt4, lv.smelt4_count } }
                    .Where(x => x[0] != 0).ToArray();
                if (!mats.All(m => p.Items.Where(x => x.modelId == m[0]).Sum(x => x.count) >= m[1])) { Tip(s, "材料不足"); return; }
                if (!SpendMoney(s, lv.coin_type, lv.coin_count)) { Tip(s, "货币不足"); return; }
                foreach (int[] m in mats) { TakeItem(s, p.Items.First(x => x.modelId == m[0]), m[1]); }
                bomb.level++;
                s.Send(new ResSmelt { bomb = bomb });
            });
        }
    }
}
