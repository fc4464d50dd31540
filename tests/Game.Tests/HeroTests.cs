/*
 * Tests the hero window: picking heroes, skins and bubbles, buying a hero through the mall, using
 * a skin trial card, and which outfit reaches the in-process server when the window is left. List
 * cells are clones that share one name, so the helpers find a cell by what it shows and build the
 * "name#N" path the UI driver uses. Server roles are read while holding the store's lock.
 */
using System.Linq;
using Message;
using ServerStandIn;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class HeroTests
{
    /// <summary>
    /// Finds the role by name while holding the store's lock.
    /// </summary>
    internal static Role RoleOf(GameSession g, string name)
    {
        lock (g.Server.Store) { return g.Server.Store.Find(a => a.Role != null && a.Role.Name == name).Role; }
    }

    /// <summary>The path of the first active list cell under content that matches (cells are clones with one name: "name#N").</summary>
    internal static string Cell(string content, System.Func<Transform, bool> match)
    {
        Transform parent = UIDriver.Find(content).transform;
        // n counts only active children, so N matches the driver's numbering; with the first child
        // inactive, a match on the third child gives #2.
        for (int i = 0, n = 0; i < parent.childCount; i++)
        {
            Transform c = parent.GetChild(i);
            if (!c.gameObject.activeSelf) { continue; }
            n++;
            // "cel_hero(Clone)" as the third active cell becomes "cel_hero#3".
            if (match(c)) { return content + "/" + c.name.Replace("(Clone)", "") + "#" + n; }
        }
        // Assert.Fail throws, so the return after it is never reached.
        Assert.Fail("no such cell under " + content + "\n" + UIDriver.Screen());
        return null;
    }

    /// <summary>
    /// True only if the child exists and is itself active.
    /// </summary>
    internal static bool Shows(Transform cell, string child) { Transform m = cell.Find(child); return m != null && m.gameObject.activeSelf; }

    /// <summary>
    /// GetComponentsInChildren is called without includeInactive, so only texts on active objects
    /// are compared.
    /// </summary>
    internal static bool Says(Transform cell, string text) { return cell.GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == text); }

    /// <summary>
    /// The button path of the first active cell in the list's Content whose marker child shows.
    /// </summary>
    static string CellWith(string list, string marker) { return Cell(list + "/Content", c => Shows(c, marker)) + "/btn_hero"; }

    internal static string Text(string path) { return UIDriver.Find(path).GetComponent<UnityEngine.UI.Text>().text; }

    [Fact]
    public void PickDressAndUnlockThroughTheHeroWindow()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen("hero");
            var wm = SingletonTemplate<WindowManager>.Singleton;
            game.Click("WindowMainScrene/btn_charcter");
            game.RunUntilShown("WindowHeroAttribute");
            game.Run(0.2f);
            // The hero window opens on the default hero.
            Assert.Equal("小布", Text("ins_ModelPreview/txt_heroName"));

            // A skill's button explains the skill in a popup that closes itself.
            game.Click("ins_ModelPreview/obj_skill/btn_skill1");
            Assert.Equal("冲刺", Text("WindowSkillItemExplain/container_name/txt_name"));
            Assert.Equal("向前冲一格", Text("WindowSkillItemExplain/txt_content"));
            game.RunUntil(() => !wm.isWindowOpen("WindowSkillItemExplain"), "the explain window to close itself");

            // Pick the hero the role doesn't own: its preview and the unlock prompt show.
            string aduo = CellWith("com_heroList", "obj_mask");
            game.Click(aduo);
            Assert.Equal("阿朵", Text("ins_ModelPreview/txt_heroName"));
            Assert.Equal("阿朵", Text("obj_missing/txt_unlockName"));
            // Money is set before the gold buy so the purchase can go through.
            MallTests.SetMoney(game, 100, 0);
            game.Click("obj_missing/btn_unlock");
            game.RunUntil(() => wm.isWindowOpen("WindowBuyHeroOnMall"), "the mall's buy window");
            game.Click("WindowBuyHeroOnMall/btnGoldBuy");
            game.RunUntil(() => wm.isWindowOpen("WindowGetHeroSkinShow"), "the new hero");
            game.Click("WindowGetHeroSkinShow/btn_close");
            // Bought, it is picked again in its own skin, with its first rune hole open.
            game.Click("com_heroList/Content/cel_hero#1/btn_hero");
            game.Click(aduo);
            Assert.Equal("阿朵", Text("ins_ModelPreview/txt_heroName"));
            Assert.DoesNotContain("obj_missing", game.Screen());
            // One skin cell must show as selected; Cell fails otherwise.
            Cell("ins_skinList/Content", c => Shows(c, "obj_select"));
            Assert.True(SingletonTemplate<RuneSystem>.Singleton.GetRunePage(1902).runeUnitMap[1001].isUnlock);
            // Switching back to the first hero makes the skin tab list that hero's skins.
            game.Click("com_heroList/Content/cel_hero#1/btn_hero");

            // The skin on trial: unlocking asks, uses the card and shows the skin got for a day.
            game.Click("ins_Toggle/tab_skin");
            game.Click(CellWith("ins_skinList", "obj_probations"));
            Assert.Equal("海盗小布", Text("ins_ModelPreview/txt_heroName"));
            game.Click("obj_missing/btn_unlock");
            Assert.Equal("是否使用海盗小布体验卡?", Text("WindowPopup/txtContent"));
            game.Click("WindowPopup/btnRight");
            game.RunUntil(() => wm.isWindowOpen("WindowGetHeroSkinShow"), "the got-skin window");
            // The trial card grants one day, shown as one day and zero hours.
            Assert.Equal("1天0小时", Text("WindowGetHeroSkinShow/obj_time/txt_day"));
            game.Click("WindowGetHeroSkinShow/btn_close");
            Assert.True(SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetDecorateData<HeroSkinInfo>(190102).reminTime > 0);

            // Harmless mistake: a bubble that can't be bought only shows its tip.
            game.Click("ins_Toggle/tab_popo");
            // The second bubble cannot be bought, so unlocking only shows a tip and the mall
            // window must not open.
            game.Click("ins_popoList/Content/cel_hero#2/btn_hero");
            game.Click("obj_missing/btn_unlock");
            Assert.Equal("彩虹泡泡不能购买, 请在泡泡合成中解锁", Text("WindowPopup/txtContent"));
            game.Click("WindowPopup/btnRight");
            Assert.False(wm.isWindowOpen("WindowBuyHeroOnMall"));

            // The rune page button leaves the window, which sends the outfit; the stand-in keeps the skin for the next login.
            game.Click("ins_baseInfo/btn_showMingwen");
            game.RunUntilShown("WindowRuneSys");
            // Hero 1901 keeps the trial skin 190102 picked last, as sent when the window was left.
            lock (game.Server.Store) { Assert.Equal(190102, RoleOf(game, "hero").Heroes.Single(h => h.heroId == 1901).skinId); }
            Assert.Empty(game.Exceptions);
        }
    }

    /// <summary>
    /// The trial skin here is only looked at and never unlocked, so leaving must neither show the
    /// not-owned tip nor change the saved skin.
    /// </summary>
    [Fact]
    public void ASkinLookedAtButNotOwnedIsNotSentOnLeaving()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen("looker");
            game.Click("WindowMainScrene/btn_charcter");
            game.RunUntilShown("WindowHeroAttribute");
            game.Click("ins_Toggle/tab_skin");
            game.Click(CellWith("ins_skinList", "obj_probations"));
            Assert.Equal("海盗小布", Text("ins_ModelPreview/txt_heroName"));
            game.Click("ins_baseInfo/btn_showMingwen");
            game.RunUntilShown("WindowRuneSys");
            // Half a second gives any error tip time to appear before the dump is checked.
            game.Run(0.5f);
            Assert.DoesNotContain("未拥有该皮肤", game.Screen());
            // The server still holds skin 190101 for hero 1901.
            lock (game.Server.Store) { Assert.Equal(190101, RoleOf(game, "looker").Heroes.Single(h => h.heroId == 1901).skinId); }
        }
    }
}
