/*
 * Exercises the growth, daily and activity tabs of the task window through simulated clicks in a
 * GameSession, checking screen text and the server's stored task records. RoleOf and Task read the
 * server store while holding its lock. Each test claims rewards, waits with RunUntil until the
 * screen or store shows them, then checks balances, rec flags, percents or level, and that locked
 * levels and unreached boxes or chests only show a tip. Each test ends by requiring that no
 * exceptions were recorded.
 */
using System.Linq;
using Message;
using ServerStandIn;
using Xunit;

[Collection("engine")]
public class TaskTests
{
    /// <summary>
    /// Looks up the role by name with the store locked, skipping accounts whose Role is null.
    /// </summary>
    static Role RoleOf(GameSession g, string name)
    {
        lock (g.Server.Store) { return g.Server.Store.Find(a => a.Role != null && a.Role.Name == name).Role; }
    }

    /// <summary>
    /// Returns the role's first task with the given id; First throws when the role has none,
    /// failing the test.
    /// </summary>
    static TaskInfo Task(GameSession g, string name, int id)
    {
        lock (g.Server.Store) { return RoleOf(g, name).Tasks.First(t => t.taskId == id); }
    }

    [Fact]
    public void ClaimingAGrowthTaskPaysItsRewardAndRaisesTheLevel()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("tasker");
            long gold = RoleOf(g, "tasker").Gold, diamonds = RoleOf(g, "tasker").Diamond;
            g.Click("btn_task");
            g.RunUntil(() => g.Screen().Contains("WindowGrowupTask"), "the task window");
            // Before claiming, the level task's button shows its unclaimed go label.
            Assert.Contains("txtGoorGet \"去完成\"", g.Screen());
            // Claiming task 1002 pays 200 gold, sets rec on the server and raises the role to
            // level 2, which opens the level-up window.
            g.Click("cellLevelTask/btnGetOrGo");
            g.RunUntil(() => g.Screen().Contains("WindowPlayerLevelUp"), "the level-up window");
            string s = g.Screen();
            Assert.Contains("txtName \"金币\"", s);
            Assert.Contains("txtGetOrGo \"已领取\"", s);
            Assert.Contains("txt_count1 \"" + (gold + 200) + "\"", s);
            // Once the level task is claimed, the headline reward becomes claimable.
            Assert.Contains("txtGoorGet \"可领取\"", s);
            Assert.True(Task(g, "tasker", 1002).rec);
            Assert.Equal(2, RoleOf(g, "tasker").Level);
            g.Click("WindowGetItemListShow/btn_close");
            // Clicking the level-up window itself dismisses it; the wait confirms it is gone
            // before the headline is clicked.
            g.Click("WindowPlayerLevelUp");
            g.RunUntil(() => !g.Screen().Contains("WindowPlayerLevelUp"), "the level-up window to close");
            g.Click("com_UILevelTask/btnGet");
            g.RunUntil(() => g.Screen().Contains("txtGoorGet \"已领取\""), "the headline claimed");
            // The headline pays 20 diamonds, e.g. a balance of 50 must show 70.
            Assert.Contains("txt_count2 \"" + (diamonds + 20) + "\"", g.Screen());

            // The headline's experience makes a level-3 player: level 3 opens, levels 4 and 5 only tip.
            g.RunUntil(() => g.Screen().Contains("WindowPlayerLevelUp"), "the level-up window");
            Assert.Equal(3, RoleOf(g, "tasker").Level);
            g.Click("WindowGetItemListShow/btn_close");
            g.Click("WindowPlayerLevelUp");
            // Level 3 is reached, so selecting it updates the explanation and task text to the
            // level-4 goal.
            g.Click("lv3/btnLevel");
            Assert.Contains("txtTaskExplain \"升到4级\"", g.Screen());
            Assert.Contains("txtTask \"完成3场对战\"", g.Screen());
            g.Click("lv4/btnLevel");
            g.RunUntil(() => g.Screen().Contains("达到4级才能开启任务哦~"), "the level-4 tip");
            g.Click("lv5/btnLevel");
            g.RunUntil(() => g.Screen().Contains("达到5级才能开启任务哦~"), "the level-5 tip");
            // Both refused clicks leave the level-3 selection on screen.
            Assert.Contains("txtTaskExplain \"升到4级\"", g.Screen());
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }

    [Fact]
    public void PointsBoxesLevelsAndGoButtonsFollowTheirRules()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("boxer");
            g.Click("btn_task");
            g.RunUntil(() => g.Screen().Contains("WindowGrowupTask"), "the task window");
            // A locked level shows the client's tip and keeps the selection.
            g.Click("lv3/btnLevel");
            g.RunUntil(() => g.Screen().Contains("达到3级才能开启任务哦~"), "the locked-level tip");
            // The explanation still shows the level-2 goal, so the refused click did not change
            // the selection.
            Assert.Contains("txtTaskExplain \"升到2级\"", g.Screen());

            g.Click("tabDaily");
            g.RunUntil(() => g.Screen().Contains("WindowDailyTask"), "the daily tab");
            // Too few points: the tip, and nothing is claimed.
            g.ClickIn("com_ContainerHorizon/Content", "20", "imgIcon");
            g.RunUntil(() => g.Screen().Contains("还没有达到奖励条件哦~"), "the too-few-points tip");
            Assert.False(Task(g, "boxer", 2101).rec);

            // Claiming the login task 2001 gives 20 points, shown as today's points and stored as
            // task 2201's percent.
            g.ClickIn("ContainerVertical/Content", "每日登录", "btnGoOrGet");
            g.RunUntil(() => g.Screen().Contains("txtTodayPoint \"20\""), "the login task's points");
            Assert.True(Task(g, "boxer", 2001).rec);
            Assert.Equal(20, Task(g, "boxer", 2201).percent);
            g.Click("WindowGetItemListShow/btn_close");
            g.ClickIn("com_ContainerHorizon/Content", "20", "imgIcon");
            // With 20 points the 20-point box now claims task 2101, while the 60-point box still
            // only tips and task 2102 stays unclaimed.
            g.RunUntil(() => Task(g, "boxer", 2101).rec, "the 20-point box");
            g.ClickIn("com_ContainerHorizon/Content", "60", "imgIcon");
            g.RunUntil(() => g.Screen().Contains("还没有达到奖励条件哦~"), "the too-few-points tip");
            Assert.False(Task(g, "boxer", 2102).rec);

            // An unfinished task's button goes to its screen: signing in is done on the main screen.
            g.ClickIn("ContainerVertical/Content", "每日签到", "btnGoOrGet");
            g.RunUntil(() => g.Screen().Contains("WindowMainScrene"), "the main screen");
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }

    [Fact]
    public void TheActivityTabPaysItsTasksAndOpensOnlyReachedChests()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("active");
            long diamonds = RoleOf(g, "active").Diamond;
            g.Click("btn_task");
            g.Click("com_MainTag/tabActivity");
            g.RunUntil(() => g.Screen().Contains("WindowActivityTask"), "the activity tab");
            // The tab's tip marker is already lit at zero points.
            Assert.Contains("imgActivityTip", g.Screen());
            Assert.Contains("txtActAllPoint \"0\"", g.Screen());
            // A chest whose points aren't reached only tips.
            g.ClickIn("com_ActivityPointBox/ContainerHorizon/Content", "90", "btnWeekOne");
            g.RunUntil(() => g.Screen().Contains("还没有达到目标活跃度哦,快去完成吧~"), "the chest tip");
            Assert.False(Task(g, "active", 3102).rec);

            // The activity login task pays 10 diamonds and 30 activity points, e.g. 50 diamonds
            // become 60.
            g.ClickIn("WindowActivityTask/ContainerVertical/Content", "活动登录", "btnGoOrGet");
            g.RunUntil(() => g.Screen().Contains("txtActAllPoint \"30\""), "the login task's points");
            string s = g.Screen();
            Assert.Contains("txt_count2 \"" + (diamonds + 10) + "\"", s);
            Assert.Contains("txtBtn \"已领取\"", s);
            // The 30-point chest can be opened now, so the tab's tip stays lit until it is.
            Assert.Contains("imgActivityTip", s);
            g.Click("WindowGetItemListShow/btn_close");
            g.ClickIn("com_ActivityPointBox/ContainerHorizon/Content", "30", "btnWeekOne");
            // Opening the 30-point chest sets rec on task 3101, and the tab's tip must then go
            // out.
            g.RunUntil(() => Task(g, "active", 3101).rec, "the 30-point chest");
            g.RunUntil(() => !g.Screen().Contains("imgActivityTip"), "the tip to go out");

            // Switches to the daily and growth tabs after the activity tab has been used, checking
            // that each window still opens.
            g.Click("com_MainTag/tabDaily");
            g.RunUntil(() => g.Screen().Contains("WindowDailyTask"), "the daily tab");
            g.Click("com_MainTag/tabGrowup");
            g.RunUntil(() => g.Screen().Contains("WindowGrowupTask"), "the growth tab");
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }
}
