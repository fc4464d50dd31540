/*
 * Works the rune windows through the client, then checks the client's rune page for hero 1901, the
 * rune currency and the server's runes. Hole reads one hole of that page by its id. BagCell and
 * RuneCell find a grid row by the text it shows, through HeroTests.Cell and Says, and BagCell
 * appends the row's btn_click. In the first test the rune currency moves from 0 to 10 to 60 to 40:
 * one sale, a level-3 batch sale, then one purchase.
 */
using System.Linq;
using Message;
using ServerStandIn;
using UnityEngine;
using Xunit;
using static HeroTests;

[Collection("engine")]
public class RuneTests
{
    /// <summary>
    /// runeUnitMap is keyed by hole id, and an id missing from the page throws.
    /// </summary>
    static RuneUnit Hole(int id) { return SingletonTemplate<RuneSystem>.Singleton.GetRunePage(1901).runeUnitMap[id]; }

    static string BagCell(string name) { return Cell("com_ContainerGridVertical/Content", c => Says(c, name)) + "/btn_click"; }

    static string RuneCell(string name) { return Cell("com_ContainerVertical/Content", c => Says(c, name)); }

    [Fact]
    public void InsertReplaceRemoveUnlockBuyAndSellThroughTheRuneWindows()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen("rune");
            // The test starts with 500 gold so that the 100-gold unlock leaves the 400 checked
            // later.
            lock (game.Server.Store) { RoleOf(game, "rune").Gold = 500; }
            game.Click("WindowMainScrene/btn_rune");
            game.RunUntilShown("WindowRuneSys");

            // Insert: an empty hole lists the bag's runes of its type.
            game.Click("ins_RuneUnitItems/com_item1");
            // The rune list for an empty hole shows 2 of this rune in the bag.
            Assert.Equal("X2", Text(RuneCell("泡泡攻击+10") + "/txt_coun"));
            game.Click(RuneCell("泡泡攻击+10"));
            game.RunUntil(() => Hole(1001).HasRune, "the rune in hole 1001");
            // Replace ("替换") and remove ("卸下").
            game.Click("ins_RuneUnitItems/com_item1");
            // A hole that holds a rune offers 卸下 on the right button until another rune is picked,
            // which turns the button to 替换.
            Assert.Equal("卸下", Text("btn_right/txt_rightBtn"));
            game.Click(RuneCell("生命+200"));
            Assert.Equal("替换", Text("btn_right/txt_rightBtn"));
            game.Click("btn_right");
            // t_id 102 belongs to the rune that was picked, which now sits in hole 1001.
            game.RunUntil(() => Hole(1001).runeBean.t_id == 102, "the replaced rune");
            game.Click("ins_RuneUnitItems/com_item11");
            game.Click(RuneCell("暴击率+3%"));
            game.RunUntil(() => Hole(3001).HasRune, "the rune in hole 3001");
            // Reopening a filled hole and pressing the right button without picking anything
            // removes its rune.
            game.Click("ins_RuneUnitItems/com_item11");
            game.Click("btn_right");
            game.RunUntil(() => !Hole(3001).HasRune, "the rune taken off");

            // Unlock hole 1002 early for its gold.
            game.Click("ins_RuneUnitItems/com_item2");
            Assert.Equal("是否花费100金币提前解锁?", Text("WindowPopup/txtContent"));
            game.Click("WindowPopup/btnRight");
            game.RunUntil(() => Hole(1002).isUnlock, "hole 1002 unlocked");
            // The client's gold is 500 less the 100 asked for the unlock.
            Assert.Equal(400, SingletonTemplate<PlayerInfo>.Singleton.gold);

            // The bag: every copy of 生命铭文 is on the page, so it can't be sold; no rune currency, so nothing is bought.
            game.Click("btn_right");
            game.RunUntilShown("WindowRuneBag");
            game.Run(0.2f);
            game.Click(BagCell("生命铭文"));
            Assert.Equal("拥有:1", Text("WindowRuneBuyAndSell/txt_count"));
            game.Click("WindowRuneBuyAndSell/btn_sell");
            Assert.Equal("该铭文已全部装备到了铭文页上,不能出售!", Text("WindowTipNotifier/normal/textNormalContent"));
            game.Click("WindowRuneBuyAndSell/btn_close");
            game.Click(BagCell("攻击铭文"));
            // The buy price is 20, which is more than the rune currency held.
            Assert.Equal("20", Text("WindowRuneBuyAndSell/btn_buy/txt_buymoney"));
            game.Click("WindowRuneBuyAndSell/btn_buy");
            Assert.Equal("铭文碎片不足,购买失败", Text("WindowTipNotifier/normal/textNormalContent"));
            game.Click(BagCell("攻击铭文"));
            game.Click("WindowRuneBuyAndSell/btn_sell");
            // A single sale yields 10 rune currency.
            game.RunUntil(() => SingletonTemplate<PlayerInfo>.Singleton.rune == 10, "the rune sold");
            // Several by level: level 3 asks first.
            game.Click("WindowRuneBag/btn_right");
            game.Click("com_group/tab_level3");
            // The level-3 tab's total sale price is 50, and after the confirm popup it takes the
            // currency from 10 to 60.
            Assert.Equal("50", Text("WindowSellRune/txt_sellmoney"));
            game.Click("WindowSellRune/btnRuneBuy");
            Assert.Equal("出售高级铭文损失较大，请谨慎考虑是否出售? ", Text("WindowPopup/txtContent"));
            game.Click("WindowPopup/btnRight");
            game.RunUntil(() => SingletonTemplate<PlayerInfo>.Singleton.rune == 60, "the level-3 runes sold");
            // Buy one with the rune currency earned.
            game.Click("WindowSellRune/btn_close");
            game.Click(BagCell("攻击铭文"));
            game.Click("WindowRuneBuyAndSell/btn_buy");
            // Buying at 20 leaves 40 rune currency.
            game.RunUntil(() => SingletonTemplate<PlayerInfo>.Singleton.rune == 40, "the rune bought");
            // After the purchase the server holds 2 of rune 101.
            lock (game.Server.Store) { Assert.Equal(2, RoleOf(game, "rune").Runes.Single(x => x.runeId == 101).count); }
            Assert.Empty(game.Exceptions);
        }
    }

    [Fact]
    public void AReplacedRuneIsCountedInTheBagOnce()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen("runeswap");
            game.Click("WindowMainScrene/btn_rune");
            game.RunUntilShown("WindowRuneSys");
            game.Click("ins_RuneUnitItems/com_item1");
            game.Click(RuneCell("泡泡攻击+10"));
            game.RunUntil(() => Hole(1001).HasRune, "the rune in hole 1001");
            game.Click("ins_RuneUnitItems/com_item1");
            game.Click(RuneCell("生命+200"));
            game.Click("btn_right");
            game.RunUntil(() => Hole(1001).runeBean.t_id == 102, "the replaced rune");
            game.Click("btn_right");
            game.RunUntilShown("WindowRuneBag");
            game.Run(0.2f);
            // The txt_count sibling of the bag row's button reads 2, because the rune taken out of
            // hole 1001 by the swap is counted once, not twice.
            Assert.Equal("2", Text(BagCell("攻击铭文").Replace("/btn_click", "/txt_count")));
        }
    }
}
