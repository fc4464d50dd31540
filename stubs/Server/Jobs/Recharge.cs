// Stand-in for the game server's recharge orders and VIP cards (t_coinmallBean, t_cardBean).
using System;
using System.Linq;
using Data.Beans;
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterRecharge()
        {
            // An order waits for the payment; only a paid state report (ReqQuickRechargeState isSuc) adds the coins.
            On<ReqBuyCoin>((s, r) =>
            {
                t_coinmallBean b = Table<t_coinmallBean>().FirstOrDefault(x => x.t_id == r.coinId && x.t_status != 1);
                if (b == null) { s.Send(new ResBuyCoinInfo { isOk = false, coinId = r.coinId }); return; }
                string order = Guid.NewGuid().ToString("N");
                s.Role.Orders[order] = b.t_id;
                s.Send(new ResBuyCoinInfo { isOk = true, orderId = order, coinId = b.t_id, price = b.t_price_discount != 0 ? b.t_price_discount : b.t_price });
            });
            On<ReqCancellBuyCoin>((s, r) => s.Role.Orders.Remove(r.orderId ?? ""));
            // t_item_id is the MoneyType the row sells, t_item_count how much.
            On<ReqQuickRechargeState>((s, r) =>
            {
                int coinId;
                if (!s.Role.Orders.TryGetValue(r.cpOrderId ?? "", out coinId)) { return; }
                s.Role.Orders.Remove(r.cpOrderId);
                t_coinmallBean b = Table<t_coinmallBean>().First(x => x.t_id == coinId);
                if (r.isSuc) { Give(s, 2, b.t_item_id, b.t_item_count); }
            });
            // A card is bought with t_price of MoneyType t_type and gives t_buy_currency at once; the client adds t_day to a card it has listed.
            On<ReqBuyCard>((s, r) =>
            {
                t_cardBean b = Table<t_cardBean>().FirstOrDefault(x => x.t_id == r.type);
                long[] have = { s.Role.Gold, s.Role.Diamond, s.Role.Rmb, s.Role.Mwsp };
                if (b == null || b.t_type < 0 || b.t_type > 3 || have[b.t_type] < b.t_price) { return; }
                Give(s, 2, b.t_type, -b.t_price);
                if (b.t_buy_currency != 0) { Give(s, 2, b.t_buy_currency_type, b.t_buy_currency); }
                CardInfo c = s.Role.Cards.FirstOrDefault(x => x.type == b.t_id);
                if (c != null)
                {
                    c.day += b.t_day;
                    s.Send(new ResBuyCard { type = b.t_id });
                    return;
                }
                s.Role.Cards.Add(new CardInfo { type = b.t_id, day = b.t_day });
                ResCardInfo all = new ResCardInfo();
                all.cardInfo.AddRange(s.Role.Cards);
                s.Send(all);
            });
            On<ReqGetReward>((s, r) =>
            {
                CardInfo c = s.Role.Cards.FirstOrDefault(x => x.type == r.type);
                t_cardBean b = Table<t_cardBean>().FirstOrDefault(x => x.t_id == r.type);
                if (c == null || b == null || c.day <= 0 || c.get) { return; }
                c.get = true;
                Give(s, 2, b.t_currency_type, b.t_currency);
                s.Send(new ResGetReward { type = c.type });
            });
        }
    }
}
