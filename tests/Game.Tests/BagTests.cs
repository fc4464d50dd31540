/*
 * Plays a logged-in player through the bag window. The first item shown, a gift box, is used and
 * its received items are listed. Then the energy stone in cell 8 is sold through the sell window.
 * Role reads the single account that has a role, so the remaining count can be checked on the
 * server side too.
 */
using System.Linq;
using Message;
using Xunit;

[Collection("engine")]
public class BagTests
{
    const string List = "WindowBackpack/com_grid/content";

    static ServerStandIn.Role Role(GameSession g) { return g.Server.Store.All.Single(a => a.Role != null).Role; }

    [Fact]
    public void OpenUseAndSellFromTheBag()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("bagger");
            g.Click("WindowMainScrene/btn_bag");
            g.RunUntil(() => g.Screen().Contains("txt_name \"金币礼包\""), "the bag");
            Assert.Contains("txt_uiName \"背 包\"", g.Screen());
            // The gift box can't be sold: only use is offered.
            Assert.Null(UnityEngine.UIDriver.Find("WindowChildItemExplain/btn_sell"));
            g.Click("WindowChildItemExplain/btn_use");
            g.RunUntil(() => g.Screen().Contains("WindowGetItemListShow"), "the received items");
            Assert.Contains("txtName \"传家宝\"", g.Screen());
            Assert.Contains("txtName \"能量石\"", g.Screen());
            g.Click("WindowGetItemListShow/btn_close");

            // After the box is used, cell 8 holds the energy stone.
            g.ClickIn(List, "8", "btn_cell");
            Assert.Contains("txt_name \"能量石\"", g.Screen());
            g.Click("WindowChildItemExplain/btn_sell");
            g.Click("WindowItemSell/btn_max");
            g.Click("WindowItemSell/btn_add");
            // Max and then add both give 8, so add stops at the number held; 8 for 80 means 10
            // each.
            Assert.Contains("txt_count \"8\"", g.Screen());
            Assert.Contains("txt_price \"80\"", g.Screen());
            g.Click("WindowItemSell/btn_minus");
            // Minus drops the sale to 7, which leaves 1 in the bag, as the screen and the server's
            // item count both show.
            g.Click("WindowItemSell/btn_sell");
            g.RunUntil(() => g.Screen().Contains("txt_count1 \"70\""), "the gold on the bar");
            Assert.Contains("txt_count \"1\"", g.Screen());
            Assert.Equal(1, Role(g).Items.Single(i => i.modelId == 1002).count);
            Assert.Empty(g.Exceptions);
        }
    }
}
