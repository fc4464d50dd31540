// Stand-in for the game server's CD keys and time boxes (t_boxBean, slots by t_user_levelBean.t_boxHole).
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        /// <summary>The known CD keys and their rewards as {type, modelId, count} (0 item, 2 money).</summary>
        static readonly Dictionary<string, int[][]> Codes = new Dictionary<string, int[][]>
        {
            { "PAOPAO2026", new[] { new[] { 2, 0, 200 }, new[] { 0, 1001, 1 } } },
        };

        /// <summary>The running time boxes with their seconds left as of now, for the login state.</summary>
        static List<TimeBoxInfo> RunningBoxes(Role p)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            foreach (TimeBoxInfo t in p.TimeBoxes) { t.reminTime = (int)Math.Max(0, (p.BoxReady[t.holeId] - now + 999) / 1000); }
            return p.TimeBoxes;
        }

        void RegisterBoxes()
        {
            // result 0: the reward is given; 1: unknown or already used.
            On<ReqUseCode>((s, r) =>
            {
                string code = (r.code ?? "").Trim().ToUpperInvariant();
                int[][] reward;
                if (!Codes.TryGetValue(code, out reward) || s.Role.UsedCodes.Contains(code)) { s.Send(new ResUseCode { result = 1 }); return; }
                s.Role.UsedCodes.Add(code);
                foreach (int[] it in reward) { Give(s, it[0], it[1], it[2]); }
                s.Send(new ResUseCode { result = 0 });
            });
            On<ReqStartOpen>((s, r) =>
            {
                Role p = s.Role;
                BoxInfo stock = p.Boxes.FirstOrDefault(x => x.id == r.boxId && x.count > 0);
                t_boxBean b = Table<t_boxBean>().FirstOrDefault(x => x.t_id == r.boxId);
                t_user_levelBean lv = Table<t_user_levelBean>().FirstOrDefault(x => x.t_level == p.Level);
                int hole = Enumerable.Range(1, lv == null ? 0 : lv.t_boxHole).FirstOrDefault(h => !p.TimeBoxes.Any(x => x.holeId == h));
                if (stock == null || b == null) { return; }
                if (hole == 0) { Tip(s, "没有空的宝箱位置"); return; }
                stock.count--;
                if (stock.count == 0) { p.Boxes.Remove(stock); }
                s.Send(new ResUpdateBox { box = stock });
                TimeBoxInfo tb = new TimeBoxInfo { id = b.t_id, holeId = hole, reminTime = b.t_time / 1000 };
                p.TimeBoxes.Add(tb);
                p.BoxReady[hole] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + b.t_time;
                s.Send(new ResAddTimeBox { box = tb });
            });
            // Before it is ready a box opens only paid: the untimed share of t_money, rounded up, as the client shows it.
            On<ReqOpenBox>((s, r) =>
            {
                Role p = s.Role;
                TimeBoxInfo tb = p.TimeBoxes.FirstOrDefault(x => x.holeId == r.holeId);
                t_boxBean b = tb == null ? null : Table<t_boxBean>().FirstOrDefault(x => x.t_id == tb.id);
                if (b == null) { return; }
                long left = (p.BoxReady[tb.holeId] - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 999) / 1000;
                if (left > 0)
                {
                    long[] have = { p.Gold, p.Diamond, p.Rmb, p.Mwsp };
                    int cost = (int)Math.Ceiling((double)left / (b.t_time / 1000) * b.t_money);
                    if (!r.useMoneyOpen) { return; }
                    if (have[b.t_moneyType] < cost) { Tip(s, "开启宝箱所需货币不足"); return; }
                    Give(s, 2, b.t_moneyType, -cost);
                }
                p.TimeBoxes.Remove(tb);
                p.BoxReady.Remove(tb.holeId);
                s.Send(new ResOpenBoxRes { holeId = tb.holeId });
                ResBagAddItemShow show = new ResBagAddItemShow { type = 1 };
                show.items.AddRange(OpenBox(s, b.t_id));
                s.Send(show);
            });
        }
    }
}
