using System.Linq;
using Xunit;

[Collection("engine")]
public class MallTests
{
    static ServerStandIn.Role Role(GameSession g) { return g.Server.Store.All.Single(a => a.Role != null).Role; }

    /// <summary>Gives the role gold and diamonds on the server; selling one energy stone brings the totals to the client.</summary>
    internal static void SetMoney(GameSession g, long gold, long diamond)
    {
        var p = Role(g);
        lock (g.Server.Store) { p.Gold = gold - 10; p.Diamond = diamond; }
        var bag = SingletonTemplate<BagService>.Singleton;
        bag.reqSellItem(bag.mDicBagList.Values.Single(i => i.modelId == 1002).id, 1);
        g.RunUntil(() => SingletonTemplate<PlayerInfo>.Singleton.gold == gold, "the money");
    }

    static void Tip(GameSession g, string text)
    {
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
            g.ClickIn("WindowMallStore/com_ContainerGridVertical/content", "阿朵", "btnBuy");
            g.Click("WindowBuyHeroOnMall/btnGoldBuy");
            g.RunUntil(() => g.Screen().Contains("WindowGetHeroSkinShow"), "the new hero");
            Assert.Contains("txt_count1 \"150\"", g.Screen());
            Assert.True(Role(g).Heroes.Single(h => h.heroId == 1902).own);
            Assert.Equal(1, SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily).GetDailyTask()[2004].progress);
            g.Click("WindowGetHeroSkinShow/btn_close");

            g.Click("WindowMallStore/com_MainTag/tab_item");
            const string Goods = "WindowMallStore/com_ContainerGridVerticalElse/content";
            // Eleven energy stones cost 220 gold, more than the 150 left: the client refuses and sends nothing.
            g.ClickIn(Goods, "能量石", "btnBuy");
            for (int i = 0; i < 10; i++) { g.Click("WindowBuyItemOnMall/btnPlus"); }
            Assert.Contains("txtPrice \"X 220\"", g.Screen());
            g.Click("WindowBuyItemOnMall/btnSure");
            Tip(g, "您的金币不足,购买失败");
            g.Run(0.5f);
            Assert.Equal(150, Role(g).Gold);
            g.Click("WindowBuyItemOnMall/btnClose");
            g.ClickIn(Goods, "金币礼包", "btnBuy");
            Assert.Contains("txtItemName \"金币礼包\"", g.Screen());
            g.Click("WindowBuyItemOnMall/btnSure");
            g.RunUntil(() => g.Screen().Contains("txtLimit \"已售罄\""), "sold out");
            Assert.Contains("txt_count1 \"100\"", g.Screen());
            Assert.Equal(3, SingletonTemplate<BagService>.Singleton.getItemNum(1001));

            Assert.Equal(100, Role(g).Gold);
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
            g.ClickIn("WindowBackpack/com_grid/content", "20", "btn_cell");
            g.Click("WindowChildItemExplain/btn_use");
            g.RunUntil(() => g.Screen().Contains("WindowExchangeStore"), "the exchange store");
            Assert.Contains("txtHeroDebris \"20\"", g.Screen());
            g.ClickIn("WindowExchangeStore/objGridContainer/content", "阿朵", "btnBuy");
            g.RunUntil(() => g.Screen().Contains("txtHeroDebris \"10\"") && Role(g).Heroes.Any(h => h.heroId == 1902 && h.own), "the exchange");
            // Owned now: a second exchange is refused and takes nothing.
            g.ClickIn("WindowExchangeStore/objGridContainer/content", "阿朵", "btnBuy");
            Tip(g, "您已经拥有该商品了");
            Assert.Equal(10, Role(g).Items.Single(i => i.modelId == 2001).count);

            // The skin needs 30 skin fragments and the bag holds 20.
            g.Click("WindowExchangeStore/objTabGroup/tab_skin");
            g.ClickIn("WindowExchangeStore/objGridContainer/content", "海盗小布", "btnBuy");
            Tip(g, "所需道具不足,兑换失败");
            Assert.Equal(20, Role(g).Items.Single(i => i.modelId == 2002).count);
        }
    }

    [Fact]
    public void TheServerKeepsLimitsMoneyAndGifts()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("giver");
            SetMoney(g, 60, 0);
            var mall = SingletonTemplate<MallStoreService>.Singleton;
            mall.reqBuyMallItem(0, 402, 0, 1);
            mall.reqBuyMallItem(0, 402, 0, 1);   // limit 1
            mall.reqBuyMallItem(0, 201, 1, 1);   // 15 diamonds, none held
            mall.reqBuyMallItem(1, 201, 0, 1);   // 30 skin fragments, 20 held
            g.Run(0.5f);
            var p = Role(g);
            Assert.Equal(new long[] { 10, 0 }, new[] { p.Gold, p.Diamond });
            Assert.Equal(3, p.Items.Single(i => i.modelId == 1001).count);
            Assert.DoesNotContain(p.Skins, d => d.id == 190102 && d.reminTime == -1);

            // A gift goes to a friend only, paid by the giver.
            var friend = g.Server.Store.Add();
            var other = g.Server.Store.CreateRole(friend, "friend");
            lock (g.Server.Store) { p.Diamond = 15; p.Friends.Add(new Message.PlayerForFriendInfo { roleId = other.RoleId, name = other.Name }); }
            SingletonTemplate<FriendService>.Singleton.reqSendGift(other.RoleId, 201, MoneyType.diamond);
            g.RunUntil(() => other.Skins.Any(d => d.id == 190102 && d.reminTime == -1), "the gift");
            Assert.Equal(0, p.Diamond);
        }
    }
}
