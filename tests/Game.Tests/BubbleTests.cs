/*
 * Walks the bubble upgrade window, reached from the time-box screen. It tries a locked bubble's
 * greyed button, unlocks and combines 彩虹泡泡 for gold and essences, then unlocks 火焰泡泡. Each step is
 * checked in the window text, in the client's PopoLevelupData levels and in the server role.
 * Finally it dresses 火焰泡泡 on the hero and restarts to see the choice kept. Text, Cell, Shows and
 * RoleOf come from HeroTests through the static using.
 */
using System.Linq;
using Message;
using ServerStandIn;
using UnityEngine;
using Xunit;
using static HeroTests;

[Collection("engine")]
public class BubbleTests
{
    /// <summary>
    /// Reads the client's star level for a bubble id, which the waits below compare against 1 and
    /// 2.
    /// </summary>
    static int Level(int bombId) { return PopoLevelupData.Singleton.GetPopoLevel(bombId); }

    [Fact]
    public void UnlockAndCombineBubblesThroughTheBubbleWindow()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen("popo");
            // Gold is set in the server store before the window opens so the 100-gold combine can
            // be paid; 500 less 100 gives the 400 checked later.
            lock (game.Server.Store) { RoleOf(game, "popo").Gold = 500; }
            game.Click("WindowMainScrene/btn_box");
            game.RunUntilShown("WindowTimeBox");
            game.Click("WindowTimeBox/btnPopoLevelup");
            game.RunUntilShown("WindowPopoLevelup");
            game.Run(0.2f);
            Assert.Equal("初级泡泡", Text("WindowPopoLevelup/txt_tabName"));
            Assert.Equal("普通泡泡", Text("ins_Bomb/txt_bombName"));

            // Harmless mistake: 火焰泡泡 needs 彩虹泡泡 at 2 stars, so the greyed button sends nothing.
            game.Click("ins_LeftContent/ins_item#1");
            Assert.Equal("火焰泡泡", Text("ins_Bomb/txt_bombName"));
            Assert.Equal("彩虹泡泡达到2星", Text("obj_popoLevelLimit/ins_Limititem/txt_desc"));
            Assert.Equal("解 锁", Text("ins_Bomb/btn_opt/txt_optName_Gray"));
            // The greyed button is clicked anyway; the server's bubble list checked later shows it
            // unlocked nothing.
            game.Click("ins_Bomb/btn_opt");

            // Unlock 彩虹泡泡 (its condition, 普通泡泡 at 1 star, is met), then combine it with two essences and 100 gold.
            game.Click("ins_LeftContent/ins_item#2");
            Assert.Equal("解 锁", Text("ins_Bomb/btn_opt/txt_optName"));
            game.Click("ins_Bomb/btn_opt");
            game.RunUntil(() => Level(1) == 1, "彩虹泡泡 unlocked");
            Assert.Equal("合 成", Text("ins_Bomb/btn_opt/txt_optName"));
            // Five essences held and two needed; combining leaves 5 - 2 = 3, shown next against
            // the following level's need of 3.
            Assert.Equal("5/2", Text("ins_Bomb/obj_smelt/ins_Item/txt_count1"));
            Assert.Equal("100", Text("ins_Bomb/txt_coinMoney"));
            game.Click("ins_Bomb/btn_opt");
            game.RunUntil(() => Level(1) == 2, "彩虹泡泡 at 2 stars");
            Assert.Equal("3/3", Text("ins_Bomb/obj_smelt/ins_Item/txt_count1"));
            Assert.Equal("威力 2", Text("ins_RightContent/txt_attribute"));
            Assert.Equal(400, SingletonTemplate<PlayerInfo>.Singleton.gold);

            // Now 火焰泡泡 unlocks; its next level wants four essences and three are left, so nothing is sent.
            game.Click("ins_LeftContent/ins_item#1");
            game.Click("ins_Bomb/btn_opt");
            game.RunUntil(() => Level(2) == 1, "火焰泡泡 unlocked");
            // Three held against four needed, so the next click changes nothing, and item 9001
            // still counts 3 on the server.
            Assert.Equal("3/4", Text("ins_Bomb/obj_smelt/ins_Item/txt_count"));
            game.Click("ins_Bomb/btn_opt");
            game.Run(0.5f);
            lock (game.Server.Store)
            {
                Role role = RoleOf(game, "popo");
                // 彩虹泡泡 (id 1) ends at 2 and 火焰泡泡 (id 2) at 1, beside an entry 1901 at level 1 that
                // this test never changes.
                Assert.Equal("1901:1 1:2 2:1", string.Join(" ", role.Bombs.Select(b => b.id + ":" + b.level)));
                Assert.Equal(3, role.Items.Single(i => i.modelId == 9001).count);
            }

            // 火焰泡泡 dressed in the hero window is still the hero's bubble after a restart.
            game.Click("WindowPlayerMoneyData/btn_return");
            // The two returns close the bubble window and then the time-box window.
            game.Click("WindowPlayerMoneyData/btn_return");
            game.RunUntilShown("WindowMainScrene");
            game.Click("WindowMainScrene/btn_charcter");
            game.RunUntilShown("WindowHeroAttribute");
            game.Click("ins_Toggle/tab_popo");
            game.Click("ins_popoList/Content/cel_hero#2/btn_hero");
            game.Click("WindowPlayerMoneyData/btn_return");
            // Reads the hero's bombId under the store lock until the server records bubble 2.
            game.RunUntil(() => { lock (game.Server.Store) { return RoleOf(game, "popo").Heroes[0].bombId == 2; } }, "the dressed bubble");
            game.Restart();
            game.RunUntil(() => UIDriver.Find("WindowLoginScreen/EnterGame/btn_enterGame") != null, "the automatic login");
            game.Click("WindowLoginScreen/EnterGame/btn_enterGame");
            game.RunUntilShown("WindowMainScrene");
            game.Click("WindowMainScrene/btn_charcter");
            game.RunUntilShown("WindowHeroAttribute");
            game.Click("ins_Toggle/tab_popo");
            // After the restart the selected mark sits on the second bubble cell, so the dressed
            // bubble came back from the server.
            Assert.Equal("ins_popoList/Content/cel_hero#2", Cell("ins_popoList/Content", c => Shows(c, "obj_select")));
            Assert.Empty(game.Exceptions);
        }
    }
}
