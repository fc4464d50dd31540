using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Message;
using ServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>Steps shared by the battle, result and match tests: a robot battle from the main screen, moves, a trapped robot finished off.</summary>
static class BattleSteps
{
    public static bool Open(string win) { return SingletonTemplate<WindowManager>.Singleton.isWindowOpen(win); }

    public static Actor Me { get { return SingletonTemplate<PlayerManager>.Singleton.MainPlayer; } }

    public static Actor Robot { get { return SingletonTemplate<PlayerManager>.Singleton.getAllActor().First(a => a != Me); } }

    /// <summary>Single mode, 1v1 against a robot, ready; the battle shows the default, fixed joystick.</summary>
    public static void StartRobotBattle(GameSession game)
    {
        game.EnterMainScreen();
        game.Click("WindowMainScrene/btn_singleMode");
        game.RunUntil(() => Open("WindowPVE"), "the PVE window");
        game.Click("WindowPVE/btn_startSingle");
        game.Click("WindowModelSelect/btn_1v1");
        game.RunUntil(() => Open("WindowReadyScreen"), "the ready screen");
        game.Click("WindowReadyScreen/btn_ready");
        game.RunUntil(() => Open("WindowBattling") && Open("WindowJoystick"), "the battle");
        game.Run(0.5f);
    }

    public static void Walk(GameSession game, float x, float y, float seconds)
    {
        UIDriver.Stick(x, y);
        game.Run(seconds);
        UIDriver.Stick(0, 0);
        game.Run(0.2f);
    }

    public static string Cell(Actor a)
    {
        MapPoint p = SingletonTemplate<MapManager>.Singleton.PositionToPoint(a.TransformExt.position);
        return p.x + "," + p.y;
    }

    /// <summary>From the spawn (0,0) along the top row and down the right column to the robot's cell (6,4).</summary>
    public static void WalkToRobot(GameSession game)
    {
        Walk(game, 1, 0, 2.5f);
        Walk(game, 0, -1, 2f);
    }

    /// <summary>In the robot's cell: a bubble, two cells up out of the blast, back down onto the trapped robot.</summary>
    public static void TrapAndFinishRobot(GameSession game)
    {
        game.Click("WindowBattling/ins_opt/btnBoom");
        Walk(game, 0, 1, 0.8f);
        game.RunUntil(() => Robot.getCurState() == ActorState.Floating, "the robot trapped");
        Walk(game, 0, -1, 0.8f);
        game.RunUntil(() => Robot.getCurState() == ActorState.Dead, "the robot finished");
    }
}

[Collection("engine")]
public class BattleTests
{
    [Fact]
    public void RobotBattleMovesBombsTrapsRevivesAndQuits()
    {
        using (var game = new GameSession())
        {
            var log = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(log);
            BattleSteps.StartRobotBattle(game);
            string screen = game.Screen();
            Assert.Contains("txtTip \"先拿下两次击败的一方获胜\"", screen);
            Assert.Contains("txtBoomNum \"2\"", screen);
            Assert.Equal("0,0", BattleSteps.Cell(BattleSteps.Me));
            Assert.Equal("6,4", BattleSteps.Cell(BattleSteps.Robot));

            // Up from the top row: the map's edge keeps the player where it is; then three cells right.
            BattleSteps.Walk(game, 0, 1, 0.5f);
            Assert.Equal("0,0", BattleSteps.Cell(BattleSteps.Me));
            BattleSteps.Walk(game, 1, 0, 0.7f);
            Assert.Equal("2,0", BattleSteps.Cell(BattleSteps.Me));

            // A bubble at (2,0), then two cells on: its blast breaks the box below it, which leaves a drop to pick up there.
            game.Click("WindowBattling/ins_opt/btnBoom");
            BattleSteps.Walk(game, 1, 0, 0.7f);
            Assert.Equal("4,0", BattleSteps.Cell(BattleSteps.Me));
            game.RunUntil(() => SingletonTemplate<MapManager>.Singleton.GetObstacle(2, 1) == null && log.ToString().Contains("ResDropItem"), "the broken box's drop");
            BattleSteps.Walk(game, -1, 0, 0.7f);
            BattleSteps.Walk(game, 0, -1, 0.4f);
            Assert.Equal("2,1", BattleSteps.Cell(BattleSteps.Me));
            game.RunUntil(() => log.ToString().Contains("ResPickDropItem"), "the drop picked up");

            // A skill puts its button under the cooldown overlay.
            game.Click("WindowBattling/ins_opt/btnSkill1");
            game.RunUntil(() => UIDriver.Find("WindowBattling/ins_opt/btnSkill1/imgCd1").GetComponent<UnityEngine.UI.Image>().fillAmount > 0, "the skill's cooldown");

            // A bubble under oneself (at (2,1)): trapped by its blast, a bubble pressed then sends nothing.
            game.RunUntil(() => BattleSteps.Me.getCurState() == ActorState.Idle, "the skill's end");
            game.Click("WindowBattling/ins_opt/btnBoom");
            game.RunUntil(() => game.Screen().Contains("txtBoomNum \"1\""), "the bubble");
            game.RunUntil(() => BattleSteps.Me.getCurState() == ActorState.Floating, "the player trapped");
            int sent = log.ToString().Split("ReqCreateBomB").Length;
            game.Click("WindowBattling/ins_opt/btnBoom");
            game.Run(0.5f);
            Assert.Equal(sent, log.ToString().Split("ReqCreateBomB").Length);

            // Nobody saves the player: it dies (no score for its own bubble), the death prompt counts down and it comes back at its spawn.
            game.RunUntil(() => BattleSteps.Open("WindowDeathPrompts"), "the death prompt");
            Assert.Equal(ActorState.Dead, BattleSteps.Me.getCurState());
            game.RunUntil(() => !BattleSteps.Open("WindowDeathPrompts"), "the revive");
            Assert.Equal("0,0", BattleSteps.Cell(BattleSteps.Me));
            Assert.NotEqual(ActorState.Dead, BattleSteps.Me.getCurState());

            // Quit the robot battle from the settings: back to the single-player window.
            game.Click("WindowBattling/btnSeting");
            game.Click("WindowSystemSetting/btnQuitGame");
            game.RunUntil(() => BattleSteps.Open("WindowPVE"), "the PVE window");
            Assert.Empty(game.Exceptions);
            Console.SetOut(console);
        }
    }
}
