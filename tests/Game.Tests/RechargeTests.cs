/*
 * Drives recharges and VIP cards through the client against the test server. A payment stays
 * unpaid unless quicksdk.QuickSDK.TestNextPayPaid is set. The client learns of diamonds written
 * into the server store only through a later update, either a sale's reply or a direct
 * setPlayerGolds call. Role skips any role named friend, and Tip matches a notice by its start,
 * without the closing quote.
 */
using System.Linq;
using Xunit;

[Collection("engine")]
public class RechargeTests
{
    static ServerStandIn.Role Role(GameSession g) { return g.Server.Store.All.Single(a => a.Role != null && a.Role.Name != "friend").Role; }

    static void Tip(GameSession g, string text)
    {
        g.RunUntil(() => g.Screen().Contains("textNormalContent \"" + text), "the tip " + text);
    }

    [Fact]
    public void RechargeStaysUnpaidAndVipCardsBuyAndClaim()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("payer");
            g.Click("WindowPlayerMoneyData/money3/btn_add3");
            g.RunUntil(() => g.Screen().Contains("WindowRmbStore"), "the recharge list");
            // The recharge list shows 2 items, counted as ins_Item(Clone) lines in the screen
            // dump.
            Assert.Equal(2, g.Screen().Split('\n').Count(l => l.Contains("ins_Item(Clone)")));
            g.ClickIn("WindowRmbStore/ContainerGridVertical/content", "60", "btnBuy");
            Assert.Contains("你确定要购买此商品吗", g.Screen());
            g.Click("WindowPopup/btnRight");
            Tip(g, "取消支付");
            // The cancelled payment's order is removed from the server role, and no coins are
            // added.
            g.RunUntil(() => Role(g).Orders.Count == 0, "the cancelled order");
            Assert.Equal(0, Role(g).Rmb);
            Assert.Contains("txt_count3 \"0\"", g.Screen());
            g.Click("WindowRmbStore/btn_close");

            lock (g.Server.Store) { Role(g).Diamond = 20; }
            g.Click("WindowMainScrene/btn_VipCard");
            g.RunUntil(() => g.Screen().Contains("WindowVipCard"), "the VIP cards");
            g.Click("WindowVipCard/thirtyDay/com_BuyCompent/btnBuy");
            Tip(g, "钻石不足,购买贵宾卡失败!");
            // The client knew of no diamonds yet; a sale brings the server's totals over.
            var bag = SingletonTemplate<BagService>.Singleton;
            bag.reqSellItem(bag.mDicBagList.Values.Single(i => i.modelId == 1002).id, 1);
            g.RunUntil(() => g.Screen().Contains("txt_count2 \"20\""), "the diamonds");
            g.Click("WindowVipCard/sevenDay/com_BuyCompent/btnBuy");
            g.RunUntil(() => g.Screen().Contains("txtDay \"7天\""), "the bought card");
            Assert.Contains("txt_count1 \"110\"", g.Screen());
            g.Click("WindowVipCard/sevenDay/com_GetCompent/btnGet");
            g.RunUntil(() => g.Screen().Contains("已领取"), "the claimed reward");
            // 5 of the 20 diamonds remain after buying the seven-day card and claiming its reward.
            Assert.Contains("txt_count2 \"5\"", g.Screen());
            Assert.True(Role(g).Cards.Single(c => c.type == 1).get);
        }
    }

    [Fact]
    public void OnlyAPaidOrderAddsCoinsAndCardsOfferRenewal()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("payer");
            var recharge = SingletonTemplate<RechargeService>.Singleton;
            recharge.reqBuyCoin(3);   // off sale
            Tip(g, "请求充值失败,请稍后再试");

            // Only the next payment is marked paid: item 2 adds 300 coins, and item 1 below stays
            // unpaid, so the total stays at 300.
            quicksdk.QuickSDK.TestNextPayPaid = true;
            recharge.reqBuyCoin(2);
            g.RunUntil(() => Role(g).Rmb == 300, "the paid coins");
            recharge.reqBuyCoin(1);   // unpaid again
            // Half a second lets any stray credit arrive before Rmb is checked as still 300.
            g.Run(0.5f);
            Assert.Equal(300, Role(g).Rmb);

            // A claimed card five days later, two days left on both sides: the claim button offers renewal.
            var cards = SingletonTemplate<CardService>.Singleton;
            lock (g.Server.Store) { Role(g).Diamond = 20; }
            cards.reqBuyCard(1);
            // The card's days are compared here, and they read 7 after buying card 1.
            g.RunUntil(() => cards.getPlayerIsHaveVipCardByType(1) == 7, "the card");
            cards.reqCardInfo(1);
            g.RunUntil(() => cards.getPlayerIsGetVipCardAwardByType(1), "the reward");
            // The days are cut to 2 on both the server and the client, and setPlayerGolds puts the
            // 20 diamonds on the client directly instead of through a sale.
            lock (g.Server.Store) { Role(g).Cards.Single().day = 2; Role(g).Diamond = 20; }
            cards.cardList.Single().day = 2;
            SingletonTemplate<PlayerInfo>.Singleton.setPlayerGolds(Role(g).Gold, 20, Role(g).Rmb, Role(g).Mwsp);
            g.Click("WindowMainScrene/btn_VipCard");
            g.RunUntil(() => g.Screen().Contains("txtGet \"续 费\""), "the renewal offer");
            g.Click("WindowVipCard/sevenDay/com_GetCompent/btnGet");
            Assert.Contains("贵宾卡即将到期,是否需要续费服务?", g.Screen());
            g.Click("WindowPopup/btnRight");
            // Renewal adds 7 days to the 2 left, giving 9.
            g.RunUntil(() => g.Screen().Contains("txtDay \"9天\""), "the renewed card");
        }
    }
}
