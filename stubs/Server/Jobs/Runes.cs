// Stand-in for the game server's runes: each hero's page (holes keyed type * 1000 + index), the rune bag, unlocking holes, selling.
using System.Collections.Generic;
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterRunes()
        {
            On<ReqInsertSune>((s, r) =>
            {
                HeroInfo h = s.Role.Heroes.FirstOrDefault(x => x.heroId == r.heroId && x.own);
                HeroInfo.SuneObj hole = h == null ? null : h.suneIds.FirstOrDefault(x => x.holeId == r.holeId);
                t_runeBean rune = Table<t_runeBean>().FirstOrDefault(x => x.t_id == r.runeId);
                if (hole == null || rune == null || rune.t_type != r.holeId / 1000 || BagRunes(s.Role, r.runeId) < 1) { Tip(s, "铭文不足"); return; }
                ResUpdateSune bag = new ResUpdateSune();
                if (hole.suneId != 0) { bag.runes.Add(AddBagRune(s.Role, hole.suneId, 1)); }
                bag.runes.Add(AddBagRune(s.Role, r.runeId, -1));
                hole.suneId = r.runeId;
                SendPage(s, h, new[] { hole }, bag);
            });
            On<ReqCancellSune>((s, r) =>
            {
                HeroInfo h = s.Role.Heroes.FirstOrDefault(x => x.heroId == r.heroId);
                if (h == null) { return; }
                List<HeroInfo.SuneObj> holes = h.suneIds.Where(x => r.holeIds.Contains(x.holeId) && x.suneId != 0).ToList();
                ResUpdateSune bag = new ResUpdateSune();
                foreach (HeroInfo.SuneObj hole in holes)
                {
                    bag.runes.Add(AddBagRune(s.Role, hole.suneId, 1));
                    hole.suneId = 0;
                }
                SendPage(s, h, holes, bag);
            });
            // Only the first locked hole of a type opens early, for its t_RuneUnlockBean price.
            On<ReqUnLockRune>((s, r) =>
            {
                HeroInfo h = s.Role.Heroes.FirstOrDefault(x => x.heroId == r.heroId && x.own);
                t_RuneUnlockBean bean = h == null ? null : Table<t_RuneUnlockBean>().Where(x => x.type == r.holeId / 1000 && !h.suneIds.Any(o => o.holeId == x.id))
                    .OrderBy(x => x.index).FirstOrDefault();
                if (bean == null || bean.id != r.holeId) { return; }
                if (!SpendMoney(s, bean.moneyType, bean.money)) { Tip(s, "货币不足"); return; }
                h.suneIds.Add(new HeroInfo.SuneObj { holeId = bean.id });
                s.Send(new ResUnLockRuneRes { heroId = h.heroId, holeId = bean.id });
            });
            On<ReqSellSune>((s, r) => SellRunes(s, new[] { r.runeId }, r.count));
            On<ReqSellSuneMore>((s, r) => SellRunes(s, r.runeIds, 0));
        }

        static int BagRunes(Role p, int runeId)
        {
            RuneInfo ri = p.Runes.FirstOrDefault(x => x.runeId == runeId);
            return ri == null ? 0 : ri.count;
        }

        /// <summary>Changes a bag count (runes on pages not counted) and gives the row the client is sent; a count of 0 leaves the bag.</summary>
        static RuneInfo AddBagRune(Role p, int runeId, int add)
        {
            RuneInfo ri = p.Runes.FirstOrDefault(x => x.runeId == runeId);
            if (ri == null) { p.Runes.Add(ri = new RuneInfo { runeId = runeId }); }
            ri.count += add;
            if (ri.count <= 0) { p.Runes.Remove(ri); }
            return new RuneInfo { runeId = runeId, count = ri.count };
        }

        static void SendPage(Session s, HeroInfo h, IEnumerable<HeroInfo.SuneObj> holes, ResUpdateSune bag)
        {
            ResUpdateHeroRune page = new ResUpdateHeroRune { heroId = h.heroId };
            page.holes.AddRange(holes.Select(x => new ResUpdateHeroRune.HoleInfo { holeId = x.holeId, runeId = x.suneId }));
            s.Send(page);
            s.Send(bag);
        }

        /// <summary>Sells count of each rune from the bag (0: every copy there) for its t_sell_type money.</summary>
        void SellRunes(Session s, IEnumerable<int> runeIds, int count)
        {
            ResUpdateSune bag = new ResUpdateSune();
            foreach (int id in runeIds)
            {
                t_runeBean rune = Table<t_runeBean>().FirstOrDefault(x => x.t_id == id);
                int n = count == 0 ? BagRunes(s.Role, id) : count;
                if (rune == null || n < 1 || BagRunes(s.Role, id) < n) { Tip(s, "铭文不足"); return; }
                bag.runes.Add(AddBagRune(s.Role, id, -n));
                Give(s, 2, rune.t_sell_type, rune.t_sell_price * n);
            }
            s.Send(bag);
        }

        /// <summary>Takes money of a MoneyType (0 gold, 1 diamond, 2 rmb, 3 rune); false and nothing taken when short.</summary>
        bool SpendMoney(Session s, int moneyType, int amount)
        {
            Role p = s.Role;
            long have = moneyType == (int)MoneyType.gold ? p.Gold : moneyType == (int)MoneyType.diamond ? p.Diamond : moneyType == (int)MoneyType.rmb ? p.Rmb : p.Mwsp;
            if (have < amount) { return false; }
            Give(s, 2, moneyType, -amount);
            return true;
        }
    }
}
