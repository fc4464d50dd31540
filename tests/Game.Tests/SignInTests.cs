/*
 * Drives the sign-in windows through a GameSession's simulated clicks and checks both the screen
 * text and the server's stored role. Each test enters the main screen under its own role name,
 * clicks, then waits with RunUntil for a screen or store condition before asserting, so checks
 * follow the server's reply rather than the click. RoleOf and Signed read the server store while
 * holding a lock on it, and the tests take the same lock around direct reads of role collections.
 * Each test ends by requiring that the session recorded no exceptions.
 */
using System;
using System.Linq;
using Message;
using ServerStandIn;
using Xunit;

[Collection("engine")]
public class SignInTests
{
    /// <summary>
    /// Looks up the role by name with the store locked; accounts whose Role is null are skipped by
    /// the null check before the name is compared.
    /// </summary>
    static Role RoleOf(GameSession g, string name)
    {
        lock (g.Server.Store) { return g.Server.Store.Find(a => a.Role != null && a.Role.Name == name).Role; }
    }

    /// <summary>
    /// Counts sign entries whose state is 1, which these tests treat as signed days; RoleOf locks
    /// the store again on the same thread, which C#'s lock allows.
    /// </summary>
    static int Signed(GameSession g, string name)
    {
        lock (g.Server.Store) { return RoleOf(g, name).Signs.Count(x => x.state == 1); }
    }

    [Fact]
    public void SigningInTodayMarksTheDayAndPays()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("signer");
            // The main screen's sign tip marker must be present before signing and is checked to
            // be gone afterwards.
            Assert.NotNull(UnityEngine.UIDriver.Find("btn_sin/imegSignTip"));
            g.Click("WindowMainScrene/btn_sin");
            g.RunUntil(() => g.Screen().Contains("WindowSigninToday"), "the sign-in window");
            // The sign list's length is the denominator of the rate text, e.g. 30 entries show
            // 0/30 before signing and 1/30 after.
            int days = RoleOf(g, "signer").Signs.Count;
            long gold = RoleOf(g, "signer").Gold, diamonds = RoleOf(g, "signer").Diamond;
            Assert.Contains("txtSignRate \"0/" + days + "\"", g.Screen());
            g.Click("WindowSigninToday/com_DailySignBox/btnSignin");
            g.RunUntil(() => g.Screen().Contains("txtSignRate \"1/" + days + "\""), "today signed");
            // Today's reward follows the day of month's parity: odd days add 100 gold
            // (txt_count1), even days add 10 diamonds (txt_count2); on the 7th a balance of 1000
            // gold must show 1100.
            Assert.Contains(DateTime.Now.Day % 2 == 1 ? "txt_count1 \"" + (gold + 100) + "\"" : "txt_count2 \"" + (diamonds + 10) + "\"", g.Screen());
            // On the first of the month the button keeps its signed label; on any other day it
            // switches to the make-up label.
            Assert.Contains(DateTime.Now.Day == 1 ? "txtBtn \"已签到\"" : "txtBtn \"补签\"", g.Screen());
            Assert.Null(UnityEngine.UIDriver.Find("btn_sin/imegSignTip"));
            // Signing also sets the role's task 2003 percent to 1 on the server.
            lock (g.Server.Store) { Assert.Equal(1, RoleOf(g, "signer").Tasks.First(t => t.taskId == 2003).percent); }
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }

    [Fact]
    public void MakeUpDaysCostMoneyAndBoxesNeedEnoughDays()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("maker");
            g.Click("WindowMainScrene/btn_sin");
            g.RunUntil(() => g.Screen().Contains("WindowSigninToday"), "the sign-in window");
            g.Click("btnSignin");
            g.RunUntil(() => Signed(g, "maker") == 1, "today signed");
            // Closes the reward list that appears after signing so later clicks reach the sign-in
            // window.
            g.Click("WindowGetItemListShow/btn_close");
            // A box needs its days signed: the tip, nothing sent.
            g.ClickIn("com_DailySignBox/ContainerHorizon/Content", "2天", "imgBoxIcon");
            g.RunUntil(() => g.Screen().Contains("您的签到天数还不够领取此宝箱~"), "the box tip");
            // On the first of the month no earlier day exists to make up, so the test ends after
            // one more click.
            if (DateTime.Now.Day == 1)
            {
                g.Click("btnSignin");
                return;
            }
            // Without the make-up money (t_global 1035): the tip, nothing sent.
            long diamonds = RoleOf(g, "maker").Diamond;
            // A make-up day costs 20 diamonds; with fewer, the click only tips and the signed
            // count stays at 1.
            if (diamonds < 20)
            {
                g.Click("btnSignin");
                g.RunUntil(() => g.Screen().Contains("玩家[钻石]额度不足,补签失败~"), "the make-up tip");
                Assert.Equal(1, Signed(g, "maker"));
                // The growth tasks pay the diamonds.
                SingletonTemplate<TaskService>.Singleton.reqOpenAward(1002);
                SingletonTemplate<TaskService>.Singleton.reqOpenAward(1001);
                // Waits on the client's diamond count, then rereads the server's balance so the
                // cost check below starts from the paid-up amount.
                g.RunUntil(() => SingletonTemplate<PlayerInfo>.Singleton.diamond >= 20, "the diamonds");
                diamonds = RoleOf(g, "maker").Diamond;
            }
            g.Click("btnSignin");
            g.RunUntil(() => Signed(g, "maker") == 2, "a day made up");
            // E.g. 35 diamonds before the make-up must leave 15 after it.
            Assert.Equal(diamonds - 20, RoleOf(g, "maker").Diamond);
            g.RunUntil(() => g.Screen().Contains("txtSignRate \"2/"), "two days shown");
            // With two days signed, the same 2-day box now adds a reward record instead of the
            // tip.
            g.ClickIn("com_DailySignBox/ContainerHorizon/Content", "2天", "imgBoxIcon");
            g.RunUntil(() => RoleOf(g, "maker").SignRewards.Count == 1, "the box");
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }

    [Fact]
    public void NewUserDaysAreClaimedOnceTheGuideIsOver()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("newbie");
            long gold = RoleOf(g, "newbie").Gold;
            var wm = SingletonTemplate<WindowManager>.Singleton;
            // The guide's end; then each return to the main screen opens the next queued window.
            SingletonTemplate<PlayerInfo>.Singleton.SetGuideOver();
            // The first return to the main screen must open the daily sign-in window and the
            // second the new-user window; in another order the waits are not met.
            foreach (string next in new[] { "WindowSigninToday", "WindowNewUserSignin" })
            {
                g.Click("WindowMainScrene/btn_task");
                g.RunUntil(() => wm.isWindowOpen("WindowTaskSystem"), "the task window");
                g.Click("WindowPlayerMoneyData/btn_return");
                g.RunUntil(() => wm.isWindowOpen(next), next);
                if (next == "WindowSigninToday")
                {
                    // Closing the daily sign-in window brings up the activity page, which is
                    // closed before the task button is clicked again.
                    g.Click("WindowSigninToday/btnClose");
                    g.RunUntil(() => wm.isWindowOpen("WindowActivity"), "the activity page after the sign-in window");
                    g.Click("WindowActivity/btn_close");
                }
            }
            Assert.Contains("txtTitle \"第七天可领取\"", g.Screen());
            // A money day's icon has no item to explain: the explain window closes at once.
            g.ClickIn("WindowNewUserSignin/ContainerGridVertical/Content", "500", "imgItemIcon");
            Assert.False(wm.isWindowOpen("WindowSkillItemExplain"));
            // Claims the 500-gold day: the server's new-sign entry with id 1 must reach state 2,
            // and the gold label must show the old balance plus 500.
            g.ClickIn("WindowNewUserSignin/ContainerGridVertical/Content", "500", "btnGet");
            g.RunUntil(() => !wm.isWindowOpen("WindowNewUserSignin"), "the window to close itself");
            lock (g.Server.Store) { Assert.Equal(2, RoleOf(g, "newbie").NewSigns.First(x => x.id == 1).state); }
            Assert.Contains("txt_count1 \"" + (gold + 500) + "\"", g.Screen());
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }
}
