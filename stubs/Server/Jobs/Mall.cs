// Stand-in for the game server's shops: the mall (shop 0, t_mallBean), gifts from it, and the fragment exchange (shop 1, t_exchangeBean).
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterMall()
        {
            On<ReqOpenMall>((s, r) =>
            {
                ResMallSoldItems res = new ResMallSoldItems();
                ResMallSoldItems.MallShopInfo mall = new ResMallSoldItems.MallShopInfo { shopId = 0 }, exchange = new ResMallSoldItems.MallShopInfo { shopId = 1 };
                mall.itemInfo.AddRange(Table<t_mallBean>().Where(b => b.t_status != 1).Select(b => new MallItemInfo { itemId = b.t_id, surplus = Surplus(s.Role, b) }));
                exchange.itemInfo.AddRange(Table<t_exchangeBean>().Where(b => b.t_status != 1).Select(b => new MallItemInfo { itemId = b.t_id, surplus = -1 }));
                res.mallInfoList.Add(mall);
                res.mallInfoList.Add(exchange);
                s.Send(res);
            });
            On<ReqBuyMallItem>((s, r) =>
            {
                int count = r.count < 1 ? 1 : r.count;
                if (r.shopId == 1)
                {
                    t_exchangeBean e = Table<t_exchangeBean>().FirstOrDefault(x => x.t_id == r.itemId);
                    BagItem need = e == null ? null : s.Role.Items.FirstOrDefault(x => x.modelId == e.t_item_exchang_id);
                    int cost = e == null ? 0 : (e.t_item_discount != 0 ? e.t_item_discount : e.t_exchange_count) * count;
                    // A hero or skin (t_main_type 1, 2) is had once.
                    bool owned = e != null && (e.t_main_type == 1 ? s.Role.Heroes.Any(x => x.heroId == e.t_item_id && x.own) : e.t_main_type == 2 && s.Role.Skins.Any(x => x.id == e.t_item_id && x.reminTime == -1));
                    if (owned) { Tip(s, "您已经拥有该商品了"); return; }
                    if (e == null || need == null || need.count < cost) { Tip(s, "所需道具不足,兑换失败"); return; }
                    TakeItem(s, need, cost);
                    GiveGoods(s.Role, s, e.t_main_type, e.t_item_id, e.t_item_count * count);
                    s.Send(new ResUpdateMallItem { shopId = 1, itemId = e.t_id, surplus = -1 });
                    return;
                }
                t_mallBean b = Table<t_mallBean>().FirstOrDefault(x => x.t_id == r.itemId);
                if (b == null || !Pay(s, b, r.priceType, count)) { return; }
                GiveGoods(s.Role, s, b.t_item_type, b.t_item_id, b.t_item_count * count);
                int bought;
                s.Role.MallBought.TryGetValue(b.t_id, out bought);
                s.Role.MallBought[b.t_id] = bought + count;
                s.Send(new ResUpdateMallItem { shopId = 0, itemId = b.t_id, surplus = Surplus(s.Role, b) });
                CountTask(s, TaskPurchase);
            });
        }

        /// <summary>sendType 0 of ReqSendGift: a mall hero, skin or decoration paid in currencyType and given to a friend.</summary>
        void MallGift(Session s, ReqSendGift r)
        {
            Role o = FindRole(r.toRoleId);
            t_mallBean b = Table<t_mallBean>().FirstOrDefault(x => x.t_id == r.mallId);
            if (o == null || b == null || b.t_main_type == 4 || !s.Role.Friends.Any(f => f.roleId == o.RoleId)) { Tip(s, "赠送失败~"); return; }
            if (!Pay(s, b, r.currencyType, 1)) { return; }
            GiveGoods(o, SessionOf(o), b.t_item_type, b.t_item_id, b.t_item_count);
            Tip(s, "赠送成功");
        }

        /// <summary>Purchases left for a limited row (t_limit_type not 0), or -1 for no limit.</summary>
        static int Surplus(Role p, t_mallBean b)
        {
            int bought;
            p.MallBought.TryGetValue(b.t_id, out bought);
            return b.t_limit_type == 0 ? -1 : System.Math.Max(0, b.t_limit_count - bought);
        }

        /// <summary>Takes count times the row's (discounted) price in the MoneyType; false with a tip when sold out or short of money.</summary>
        bool Pay(Session s, t_mallBean b, int type, int count)
        {
            int[] full = { b.t_price_gold, b.t_price_jew, b.t_price_rmb, b.t_price_rune }, cut = { b.t_price_discount_gold, b.t_price_discount_jew, b.t_price_discount_rmb, b.t_price_discount_rune };
            if (type < 0 || type > 3 || full[type] == 0) { return false; }
            int left = Surplus(s.Role, b);
            if (left >= 0 && left < count) { Tip(s, "此商品售罄"); return false; }
            long price = (long)(cut[type] != 0 ? cut[type] : full[type]) * count;
            long[] have = { s.Role.Gold, s.Role.Diamond, s.Role.Rmb, s.Role.Mwsp };
            if (have[type] < price) { Tip(s, string.Format("您的{0}不足,购买失败", new[] { "金币", "钻石", "点券", "铭文碎片" }[type])); return false; }
            Give(s, 2, type, (int)-price);
            return true;
        }

        /// <summary>Goods of a mall row's t_item_type (1 hero, with its default skin, 2 skin, 3 item, 4 decoration, 5 wing, 6 rune) for good; the owner's client hears it if on line.</summary>
        void GiveGoods(Role p, Session s, int type, int id, int count)
        {
            object msg = null;
            if (type == 1)
            {
                HeroInfo h = p.Heroes.FirstOrDefault(x => x.heroId == id);
                t_heroBean hb = Table<t_heroBean>().FirstOrDefault(x => x.t_id == id);
                if (h == null) { p.Heroes.Add(h = new HeroInfo { heroId = id, level = 1, bombId = id }); }
                if (h.skinId == 0 && hb != null) { h.skinId = hb.t_default_skinId; }
                // The rune holes open at level 1, empty, as the starter hero's.
                if (h.suneIds.Count == 0) { h.suneIds.AddRange(Table<t_RuneUnlockBean>().Where(x => x.unLockLevel == 1).Select(x => new HeroInfo.SuneObj { holeId = x.id })); }
                h.own = true;
                h.reminTime = -1;
                if (s != null) { s.Send(new ResAddHero { hero = h }); }
                if (h.skinId == 0) { return; }
                DecorateInfo skin = p.Skins.FirstOrDefault(x => x.id == h.skinId);
                if (skin == null) { p.Skins.Add(skin = new DecorateInfo { id = h.skinId, reminTime = -1 }); }
                // The client's hero wears a skin only once it hears of it, after the hero.
                msg = new ResAddDecorate { type = (int)DecorateType.Skin, decorate = skin };
            }
            else if (type == 3)
            {
                if (s != null) { Give(s, 0, id, count); }
                return;
            }
            else if (type == 6)
            {
                ResUpdateSune bag = new ResUpdateSune();
                bag.runes.Add(AddBagRune(p, id, count));
                msg = bag;
            }
            else if (type == 2 || type == 4 || type == 5)
            {
                System.Collections.Generic.List<DecorateInfo> list = type == 2 ? p.Skins : type == 4 ? p.Decorates : p.Wings;
                DecorateInfo d = list.FirstOrDefault(x => x.id == id);
                if (d == null) { list.Add(d = new DecorateInfo { id = id }); }
                d.reminTime = -1;
                msg = new ResAddDecorate { type = type == 2 ? (int)DecorateType.Skin : type == 4 ? (int)DecorateType.Decorate : (int)DecorateType.Wing, decorate = d };
            }
            if (s != null && msg != null) { s.Send(msg); }
        }
    }
}
