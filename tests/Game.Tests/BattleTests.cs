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

    // ---- the stand-in's battle rules on the 7x5 map 1901:  y0 ".......", y1 ".HBHBH.", y2 ".B...B.", y3 ".HBHBH.", y4 "......."

    readonly List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>>();

    Fight NewFight()
    {
        var f = new Fight(Path.Combine(PlayerHost.FindRoot(), "assets"), (s, a) => timers.Add(new KeyValuePair<double, Action>(s, a)), 1901, (int)ReqFightType.SoloRobot, 0);
        f.Started = true;
        return f;
    }

    Fighter Add(Fight f, int id, int camp, int x, int y)
    {
        Fighter r = f.Add(new MatchRole { roleId = id, camp = camp, name = "r" + id, heroId = 1901, skinId = 190101 }, null, 0, 0);
        r.X = x + 0.5f;
        r.Y = y + 0.5f;
        return r;
    }

    static void Put(Fighter r, int x, int y) { r.X = x + 0.5f; r.Y = y + 0.5f; }

    void RunTimers(double seconds)
    {
        var due = timers.Where(t => t.Key == seconds).ToList();
        timers.RemoveAll(t => t.Key == seconds);
        foreach (var t in due) t.Value();
    }

    [Fact]
    public void BlastStopsAtWallsBreaksBoxesTrapsThenKillsAndTheMatchEndsAtTheScore()
    {
        Fight f = NewFight();
        Fighter a = Add(f, 1, 0, 3, 0), b = Add(f, 2, 1, 3, 2), c = Add(f, 3, 1, 5, 0);
        a.Power = 2;

        // From (3,0) with power 2: along the top row to (5,0) and (1,0); down, the wall at (3,1) stops it before b.
        Bomb first = f.PlaceBomb(a);
        Put(a, 0, 2);
        ResBombDame res = f.Burst(first);
        Assert.Equal(new[] { first.Id }, res.bombIds);
        Assert.Single(res.damages);
        Assert.True(res.damages[0].id == 3 && res.damages[0].belock && !res.damages[0].die);
        Assert.True(c.Locked && !b.Locked && !a.Locked);

        // From (2,2): the boxes at (2,1), (2,3) and (1,2) break and stop the blast; b at (3,2) is trapped.
        Put(a, 2, 2);
        Bomb second = f.PlaceBomb(a);
        Assert.Null(f.PlaceBomb(a));
        Put(a, 0, 4);
        res = f.Burst(second);
        Assert.Equal(3, res.damages.Count(d => d.die && d.id < 100));
        Assert.Contains(res.damages, d => d.id == 2 && d.belock);
        Assert.Equal(0, f.Obs[2, 1] + f.Obs[2, 3] + f.Obs[1, 2]);
        Assert.Equal(1901, f.Obs[3, 1]);

        // Each broken box leaves a drop (t_map.drop_rate 100); walking onto the one at (1,2) gives one cell more of blast.
        Assert.Equal(3, f.Drops.Count);
        f.Stop(a, new Vec3 { x = 1.5f, z = 2.5f });
        Assert.Equal(3, a.Power);
        Assert.Equal(2, f.Drops.Count);

        // A trapped enemy hit again dies: a kill for a's camp.
        Put(a, 4, 0);
        Bomb third = f.PlaceBomb(a);
        Put(a, 0, 4);
        res = f.Burst(third);
        Assert.Contains(res.damages, d => d.id == 3 && d.die);
        Assert.True(c.Dead);
        Assert.Equal(1, f.Scores[0]);
        Assert.False(f.Over);

        // Walking onto a trapped enemy finishes it: the second kill reaches t_map.calcReachCount (2) and ends the match.
        f.Stop(a, new Vec3 { x = 3.5f, z = 2.5f });
        Assert.True(b.Dead && f.Over);
        Assert.Equal(2, a.Stats.touchCount);
        Assert.Equal(2, a.Stats.lockCount);
        Assert.Equal(3, a.Stats.busyCount);
    }

    [Fact]
    public void ATeamMateSavesATrappedPlayerElseItDiesAndRevivesAtItsSpawn()
    {
        Fight f = NewFight();
        Fighter a = Add(f, 1, 0, 0, 0), d = Add(f, 2, 0, 0, 2), e = Add(f, 3, 1, 0, 3);

        // e's bubble at (0,3) traps d at (0,2); a walks onto d and saves it.
        Put(e, 0, 3);
        Bomb bomb = f.PlaceBomb(e);
        Put(e, 6, 4);
        f.Burst(bomb);
        Assert.True(d.Locked);
        f.Move(a, new Vec3 { x = 0.5f, z = 2.5f }, new Vec3 { z = 1 });
        Assert.False(d.Locked);
        Assert.Equal(1, a.Stats.helpCount);
        Assert.Equal(1, d.Stats.unLockCount);

        // Trapped again and left alone, d dies after the lock time (a kill for e's camp) and comes back at its spawn.
        f.Stop(a, new Vec3 { x = 0.5f, z = 0.5f });
        Put(e, 0, 3);
        bomb = f.PlaceBomb(e);
        Put(e, 6, 4);
        f.Burst(bomb);
        RunTimers(Fight.LockTime);
        Assert.True(d.Dead);
        Assert.Equal(1, f.Scores[1]);
        Assert.Null(f.PlaceBomb(d));
        RunTimers(3);
        Assert.False(d.Dead);
        Assert.True(d.X == 1.5f && d.Y == 0.5f);
    }
}
