/*
 * Drives the mall and the exchange store through the client's UI against the test server, then
 * checks both the screen and the server's role. Three of the four tests first call SetMoney. It
 * writes gold and diamonds into the server store under the store's lock, then sells one energy
 * stone so that the client receives the new totals. Each later price is traced from those totals.
 * Role reads the server role, and Tip waits for a notice text to appear.
 */
using System.Linq;
using Xunit;

[Collection("engine")]
public class MallTests
{
    /// <summary>
    /// Single throws unless exactly one account in the server store has a role, so these tests must
    /// not add a second player; the store is read here without its lock.
    /// </summary>
    static ServerStandIn.Role Role(GameSession g) { return g.Server.Store.All.Single(a => a.Role != null).Role; }

    /// <summary>Gives the role gold and diamonds on the server; selling one energy stone brings the totals to the client.</summary>
    internal static void SetMoney(GameSession g, long gold, long diamond)
    {
        var p = Role(g);
        // The server gets 10 gold less than asked because the sale below adds it back: SetMoney(g,
        // 250, 20) stores 240, the sale brings it to 250, and the wait ends when the client shows
        // 250.
        lock (g.Server.Store) { p.Gold = gold - 10; p.Diamond = diamond; }
        var bag = SingletonTemplate<BagService>.Singleton;
        // Needs exactly one bag entry of model 1002 on the client; one item of that stack is sold.
        bag.reqSellItem(bag.mDicBagList.Values.Single(i => i.modelId == 1002).id, 1);
        // Only gold is compared, so the diamond total is not confirmed on the client here.
        g.RunUntil(() => SingletonTemplate<PlayerInfo>.Singleton.gold == gold, "the money");
    }

    static void Tip(GameSession g, string text)
    {
        // Matches the whole notice text including its closing quote, so a longer text that starts
        // the same way does not count.
        g.RunUntil(() => g.Screen().Contains("textNormalContent \"" + text + "\""), "the tip " + text);
    }

    [Fact]
    public void BuyHeroAndItemsInTheMall()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("buyer");
            SetMoney(g, 250, 20);
            g.Click("WindowMainScrene/btn_store");
            g.RunUntil(() => g.Screen().Contains("txtName \"阿朵\""), "the mall");
            Assert.Contains("txt_uiName \"小卖部\"", g.Screen());
            // Opens the hero's purchase window from the grid row that shows the hero's name.
            g.ClickIn("WindowMallStore/com_ContainerGridVertical/content", "阿朵", "btnBuy");
            g.Click("WindowBuyHeroOnMall/btnGoldBuy");
            g.RunUntil(() => g.Screen().Contains("WindowGetHeroSkinShow"), "the new hero");
            // The gold shown is 250 less the hero's price of 100.
            Assert.Contains("txt_count1 \"150\"", g.Screen());
            Assert.True(Role(g).Heroes.Single(h => h.heroId == 1902).own);
            // The purchase also counts once toward daily task 2004 on the client.
            Assert.Equal(1, SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily).GetDailyTask()[2004].progress);
            g.Click("WindowGetHeroSkinShow/btn_close");

            g.Click("WindowMallStore/com_MainTag/tab_item");
            const string Goods = "WindowMallStore/com_ContainerGridVerticalElse/content";
            // Eleven energy stones cost 220 gold, more than the 150 left: the client refuses and sends nothing.
            g.ClickIn(Goods, "能量石", "btnBuy");
            // Ten presses take the quantity from 1 to 11, and at 20 gold each that gives the 220
            // shown next.
            for (int i = 0; i < 10; i++) { g.Click("WindowBuyItemOnMall/btnPlus"); }
            Assert.Contains("txtPrice \"X 220\"", g.Screen());
            g.Click("WindowBuyItemOnMall/btnSure");
            Tip(g, "您的金币不足,购买失败");
            // Gives any request time to reach the server before the server's gold is checked as
            // unchanged.
            g.Run(0.5f);
            Assert.Equal(150, Role(g).Gold);
            g.Click("WindowBuyItemOnMall/btnClose");
            g.ClickIn(Goods, "金币礼包", "btnBuy");
            Assert.Contains("txtItemName \"金币礼包\"", g.Screen());
            // The gift takes 50 of the 150 gold, as the 100 checked below shows, and buying its
            // single allowed copy marks it sold out.
            g.Click("WindowBuyItemOnMall/btnSure");
            g.RunUntil(() => g.Screen().Contains("txtLimit \"已售罄\""), "sold out");
            Assert.Contains("txt_count1 \"100\"", g.Screen());
            // The client's bag now counts 3 of model 1001.
            Assert.Equal(3, SingletonTemplate<BagService>.Singleton.getItemNum(1001));

            // The server's gold matches the 100 that the client shows.
            Assert.Equal(100, Role(g).Gold);
            Assert.Empty(g.Exceptions);
        }
    }

    [Fact]
    public void AWingAndADecorationBoughtAreShownDressedAndKeptOverARestart()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("dresser");
            // 200 gold covers both goods exactly, since the server holds 0 after the two
            // purchases.
            SetMoney(g, 200, 0);
            g.Click("WindowMainScrene/btn_store");
            g.RunUntil(() => BattleSteps.Open("WindowMallStore"), "the mall");
            g.Click("WindowMallStore/com_MainTag/tab_decorate");
            const string Grid = "WindowMallStore/com_ContainerGridVertical/content";
            foreach (string name in new[] { "天使之翼", "星光舞台" })
            {
                g.ClickIn(Grid, name, "btnCell");   // tried on in the preview
                g.ClickIn(Grid, name, "btnBuy");
                g.Click("WindowBuyHeroOnMall/btnGoldBuy");
                // Each purchase opens the same got window that a hero purchase opens, titled with
                // the goods' name.
                g.RunUntil(() => BattleSteps.Open("WindowGetHeroSkinShow"), "the got window of " + name);
                Assert.Equal(name, HeroTests.Text("WindowGetHeroSkinShow/ins_model/txt_heroName"));
                g.Click("WindowGetHeroSkinShow/btn_close");
            }
            Assert.Equal(0, Role(g).Gold);
            g.Click("WindowPlayerMoneyData/btn_return");

            // In the hero window each comes after the "none" cell: picked and left, the hero wears them.
            string[][] lists = { new[] { "tab_wing", "ins_wingList" }, new[] { "tab_decorate", "ins_dressupList" } };
            g.RunUntilShown("WindowMainScrene");
            g.Click("WindowMainScrene/btn_charcter");
            g.RunUntilShown("WindowHeroAttribute");
            // Gives the hero window 0.2 s before the tab clicks.
            g.Run(0.2f);
            foreach (string[] l in lists) { g.Click("ins_Toggle/" + l[0]); g.Click(l[1] + "/Content/cel_hero#2/btn_hero"); }
            g.Click("WindowPlayerMoneyData/btn_return");
            // Single requires the new role to have exactly one hero; this object lives in the
            // server store and is read under its lock below.
            var hero = Role(g).Heroes.Single();
            // Both ids are read together under the store lock, as other reads of the server store
            // in these tests are.
            g.RunUntil(() => { lock (g.Server.Store) { return hero.wingId == 1 && hero.decorateId == 1; } }, "the outfit");

            // After a restart the hero window shows them selected.
            g.Restart();
            // After a restart the login proceeds on its own up to the enter-game button, which
            // still has to be clicked once it appears.
            g.RunUntil(() => UnityEngine.UIDriver.Find("WindowLoginScreen/EnterGame/btn_enterGame") != null, "the automatic login");
            g.Click("WindowLoginScreen/EnterGame/btn_enterGame");
            g.RunUntilShown("WindowMainScrene");
            g.Click("WindowMainScrene/btn_charcter");
            g.RunUntilShown("WindowHeroAttribute");
            g.Run(0.2f);
            foreach (string[] l in lists)
            {
                g.Click("ins_Toggle/" + l[0]);
                // The second cell of each list showing obj_select proves that both choices
                // survived the restart.
                Assert.True(HeroTests.Shows(UnityEngine.UIDriver.Find(l[1] + "/Content/cel_hero#2").transform, "obj_select"), l[1]);
            }
            Assert.Empty(g.Exceptions);
        }
    }

    [Fact]
    public void AfterTheLimitedGiftSellsOutEnergyStonesBuyInAnyQuantity()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("stocker");
            // 110 gold is exactly the gift's 50 plus three stones at 20 each: 60 remain after the
            // gift and 0 after the stones.
            SetMoney(g, 110, 0);
            g.Click("WindowMainScrene/btn_store");
            g.RunUntil(() => g.Screen().Contains("txtName \"阿朵\""), "the mall");
            g.Run(0.5f);
            g.Click("WindowMallStore/com_MainTag/tab_item");
            const string Goods = "WindowMallStore/com_ContainerGridVerticalElse/content";
            g.ClickIn(Goods, "金币礼包", "btnBuy");
            g.Click("WindowBuyItemOnMall/btnSure");
            g.RunUntil(() => g.Screen().Contains("txtLimit \"已售罄\""), "sold out");
            // The gift's cap of 1 is not the stone's.
            g.ClickIn(Goods, "能量石", "btnBuy");
            g.Click("WindowBuyItemOnMall/btnPlus");
            g.Click("WindowBuyItemOnMall/btnPlus");
            // Two presses take the quantity from 1 to 3.
            Assert.Contains("txtNum \"3\"", g.Screen());
            g.Click("WindowBuyItemOnMall/btnSure");
            // 7 is the 3 stones bought plus the 4 left in the bag after SetMoney's sale.
            g.RunUntil(() => SingletonTemplate<BagService>.Singleton.getItemNum(1002) == 7, "three stones");
            g.Run(0.2f);
            // The list's cells have changed rows; the one now showing the stone takes the stone's button state.
            g.ClickIn(Goods, "能量石", "btnBuy");
            // The item name confirms that the purchase window opened for the stone.
            Assert.Contains("txtItemName \"能量石\"", g.Screen());
            Assert.Empty(g.Exceptions);
        }
    }

    [Fact]
    public void ExchangeFragmentsFromTheBag()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("trader");
            g.Click("WindowMainScrene/btn_bag");
            g.RunUntil(() => g.Screen().Contains("WindowChildItemExplain"), "the bag");
            // Both fragment stacks hold 20 at this point, and the bag cell is chosen by that text.
            g.ClickIn("WindowBackpack/com_grid/content", "20", "btn_cell");
            g.Click("WindowChildItemExplain/btn_use");
            g.RunUntil(() => g.Screen().Contains("WindowExchangeStore"), "the exchange store");
            Assert.Contains("txtHeroDebris \"20\"", g.Screen());
            g.ClickIn("WindowExchangeStore/objGridContainer/content", "阿朵", "btnBuy");
            // The hero costs 10 of the 20 hero fragments, and the wait also needs the server to
            // mark hero 1902 as owned.
            g.RunUntil(() => g.Screen().Contains("txtHeroDebris \"10\"") && Role(g).Heroes.Any(h => h.heroId == 1902 && h.own), "the exchange");
            // Owned now: a second exchange is refused and takes nothing.
            g.ClickIn("WindowExchangeStore/objGridContainer/content", "阿朵", "btnBuy");
            Tip(g, "您已经拥有该商品了");
            // Model 2001 still counts 10, because the refusal took no fragments.
            Assert.Equal(10, Role(g).Items.Single(i => i.modelId == 2001).count);

            // The skin needs 30 skin fragments and the bag holds 20.
            g.Click("WindowExchangeStore/objTabGroup/tab_skin");
            g.ClickIn("WindowExchangeStore/objGridContainer/content", "海盗小布", "btnBuy");
            Tip(g, "所需道具不足,兑换失败");
            // Model 2002 keeps all 20 fragments after the refusal.
            Assert.Equal(20, Role(g).Items.Single(i => i.modelId == 2002).count);
        }
    }
}
