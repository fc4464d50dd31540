/*
 * Plays a whole robot match through the client. The robot is trapped and finished twice, with a
 * wait for its revive in between. The test then checks the result windows, the server's role and a
 * daily task. Restarting the match carries the item that was won, which is then used, and the test
 * quits back to the single-player window. BattleSteps supplies the battle moves and the window
 * checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ResultTests
{
    [Fact]
    public void AWonRobotBattleShowsTheResultAndRewardsThenPlaysAgainWithTheWonItem()
    {
        using (var game = new GameSession())
        {
            BattleSteps.StartRobotBattle(game);
            BattleSteps.WalkToRobot(game);
            BattleSteps.TrapAndFinishRobot(game);
            // The second kill needs the robot alive again, so the wait ends once the robot leaves
            // the Dead state.
            game.RunUntil(() => BattleSteps.Robot.getCurState() != ActorState.Dead, "the robot's revive");
            BattleSteps.TrapAndFinishRobot(game);

            game.RunUntil(() => BattleSteps.Open("WindowPlayEnd"), "the end of the battle");
            Assert.Contains("txt_result \"胜利\"", game.Screen());
            game.RunUntil(() => BattleSteps.Open("WindowJiesuan"), "the result window");
            // Half a second passes before the screen is captured once for all the checks below.
            game.Run(0.5f);
            string screen = game.Screen();
            Assert.Contains("txt_state_win \"胜利\"", screen);
            Assert.DoesNotContain("txt_state_lose", screen);
            Assert.Contains("txt_mapName \"泡泡小镇\"", screen);
            // The two kills give the 2:0 score and the kill count of 2.
            Assert.Contains("txt_score \"2:0\"", screen);
            Assert.Contains("txt_killCount \"2\"", screen);
            Assert.Contains("txt_besiegeCount \"2\"", screen);
            Assert.Contains("txt_firePowerCount \"2\"", screen);
            Assert.Contains("txt_name \"加速鞋\"", screen);
            Assert.Contains("txt_playrName \"tester\"", screen);
            lock (game.Server.Store)
            {
                ServerStandIn.Role role = game.Server.Store.All.Single(a => a.Role != null).Role;
                // Model 19001, the item won, now sits once in the server role. The battle is
                // stored as a win with 2 kills, one MVP is counted, and hero 1901 has 30 exp.
                Assert.Equal(1, role.Items.Single(i => i.modelId == 19001).count);
                Assert.True(role.Battles.Single().win && role.Battles[0].killCount == 2 && role.Mvps == 1);
                Assert.Equal(30, role.Heroes.Single(h => h.heroId == 1901).exp);
            }
            Assert.Equal(1, SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily).GetDailyTask()[2002].progress);

            // The details list both camps; a robot battle offers no add-friend button on any row.
            game.Click("WindowJiesuan/btn_jiesuaType1");
            screen = game.Screen();
            Assert.Contains("WindowJiesuanDetail", screen);
            Assert.Contains("txt_name \"tester\"", screen);
            Assert.Contains("txt_name \"路人甲\"", screen);
            Assert.DoesNotContain("btn_addFriend", screen);
            game.Click("WindowJiesuan/btn_jiesuaType2");
            Assert.Contains("WindowJiesuanOutline", game.Screen());
            game.Click("WindowJiesuan/obj_optButton/btn_share");

            // Again: the same kind of match, now carrying the won item, which the battle's item button uses up.
            game.Click("WindowJiesuan/obj_optButton/btn_resrart");
            game.RunUntil(() => BattleSteps.Open("WindowReadyScreen"), "the ready screen");
            Assert.Contains("txt_type \"1v1人机\"", game.Screen());
            // The item list's second cell (the first is "no item"); a path can't tell the two clones apart.
            UIDriver.Find("WindowReadyScreen/ins_fightItem/content").transform.GetChild(1).GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            game.Run(0.5f);
            game.Click("WindowReadyScreen/btn_ready");
            game.RunUntil(() => BattleSteps.Open("WindowBattling"), "the battle");
            // The carried item shows a count of 1 in battle and 0 once it is thrown.
            game.RunUntil(() => game.Screen().Contains("txtItemNum \"1\""), "the carried item");
            game.Click("WindowBattling/ins_opt/btnThrowItem");
            game.RunUntil(() => game.Screen().Contains("txtItemNum \"0\""), "the item used");
            // Using the item raises the player's speed by 56 from 168, to 224.
            game.RunUntil(() => BattleSteps.Me.getProperty(ActorPropertyType.Speed) == 168 + 56, "the faster player");

            game.Click("WindowBattling/btnSeting");
            game.Click("WindowSystemSetting/btnQuitGame");
            game.RunUntil(() => BattleSteps.Open("WindowPVE"), "the single-player window");
            Assert.Empty(game.Exceptions);
        }
    }
}
