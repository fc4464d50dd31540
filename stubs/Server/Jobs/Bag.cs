// Stand-in for the game server's bag: using and selling items.
using System.Collections.Generic;
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterBag()
        {
            // Item types: 7 hero trial and 6 skin trial (t_params1 the hero/skin, t_params2 days), 1 box or gift (t_params1 a t_boxBean row).
            On<ReqUseItem>((s, r) =>
            {
                BagItem item = s.Role.Items.FirstOrDefault(x => x.id == r.id);
                t_itemBean bean = item == null ? null : Table<t_itemBean>().FirstOrDefault(x => x.t_id == item.modelId);
                if (bean == null || bean.t_auto_use != 1 || item.invalid || r.count < 1 || r.count > item.count) { return; }
                int seconds = bean.t_params2 * 86400 * r.count;
                if (bean.t_type == 7)
                {
                    HeroInfo h = s.Role.Heroes.FirstOrDefault(x => x.heroId == bean.t_params1);
                    if (h != null && h.own) { Tip(s, "已拥有该英雄"); return; }
                    if (h == null)
                    {
                        // The hero comes in its default skin, which the client has to hold before it hears of the hero.
                        s.Role.Heroes.Add(h = new HeroInfo { heroId = bean.t_params1, level = 1, skinId = Table<t_heroBean>().First(x => x.t_id == bean.t_params1).t_default_skinId });
                        GiveGoods(s.Role, s, 2, h.skinId, 1);
                    }
                    h.reminTime += seconds;
                    TakeItem(s, item, r.count);
                    s.Send(new ResAddHero { hero = h });
                }
                else if (bean.t_type == 6)
                {
                    DecorateInfo d = s.Role.Skins.FirstOrDefault(x => x.id == bean.t_params1);
                    if (d != null && d.reminTime == -1) { Tip(s, "已拥有该皮肤"); return; }
                    if (d == null) { s.Role.Skins.Add(d = new DecorateInfo { id = bean.t_params1 }); }
                    d.reminTime += seconds;
                    TakeItem(s, item, r.count);
                    s.Send(new ResAddDecorate { type = (int)DecorateType.Skin, decorate = d });
                }
                else if (bean.t_type == 1)
                {
                    TakeItem(s, item, r.count);
                    ResBagAddItemShow show = new ResBagAddItemShow { type = 0 };
                    for (int i = 0; i < r.count; i++) { show.items.AddRange(OpenBox(s, bean.t_params1)); }
                    s.Send(show);
                }
            });
            On<ReqSellItem>((s, r) =>
            {
                BagItem item = s.Role.Items.FirstOrDefault(x => x.id == r.id);
                t_itemBean bean = item == null ? null : Table<t_itemBean>().FirstOrDefault(x => x.t_id == item.modelId);
                if (bean == null || bean.t_can_sell != 1 || r.count < 1 || r.count > item.count) { return; }
                TakeItem(s, item, r.count);
                Give(s, 2, bean.t_sell_type, bean.t_sell_price * r.count);
            });
        }

        /// <summary>A new role's bag: a gift box, energy stones to sell, hero and skin fragments to exchange, a trial card for hero 1001; and two time boxes in stock.</summary>
        public static void StarterBag(Role r)
        {
            int[][] kit = { new[] { 1001, 2 }, new[] { 1002, 5 }, new[] { 2001, 20 }, new[] { 2002, 20 }, new[] { 7001, 1 } };
            foreach (int[] k in kit) { r.Items.Add(new BagItem { id = r.Items.Count + 1, modelId = k[0], count = k[1] }); }
            r.Boxes.Add(new BoxInfo { id = 1, count = 2 });
        }

        /// <summary>Takes count of a bag item: the client hears the new count, or the removal when none is left.</summary>
        void TakeItem(Session s, BagItem item, int count)
        {
            item.count -= count;
            if (item.count > 0) { s.Send(new ResAddItem { id = item.id, modelId = item.modelId, count = item.count }); return; }
            s.Role.Items.Remove(item);
            s.Send(new ResRemoveItem { id = item.id });
        }

        /// <summary>Gives a box's rewards (t_boxBean pools: the first t_reward_count_N rows of t_boxRewardBean with rewardId N) and lists them.</summary>
        List<ResBagAddItemShow.ShowItem> OpenBox(Session s, int boxId)
        {
            List<ResBagAddItemShow.ShowItem> got = new List<ResBagAddItemShow.ShowItem>();
            t_boxBean box = Table<t_boxBean>().FirstOrDefault(x => x.t_id == boxId);
            if (box == null) { return got; }
            int[][] pools = { new[] { box.t_reward_pool_1_Id, box.t_reward_count_1 }, new[] { box.t_reward_pool_2_Id, box.t_reward_count_2 },
                new[] { box.t_reward_pool_3_Id, box.t_reward_count_3 }, new[] { box.t_reward_pool_4_Id, box.t_reward_count_4 }, new[] { box.t_reward_pool_5_Id, box.t_reward_count_5 } };
            foreach (int[] p in pools)
            {
                foreach (t_boxRewardBean rw in Table<t_boxRewardBean>().Where(x => p[0] != 0 && x.rewardId == p[0]).Take(p[1]))
                {
                    Give(s, 0, rw.t_itemId, rw.t_count);
                    got.Add(new ResBagAddItemShow.ShowItem { type = 0, modelId = rw.t_itemId, count = rw.t_count });
                }
            }
            return got;
        }
    }
}
