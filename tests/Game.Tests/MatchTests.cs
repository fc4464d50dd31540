/*
 * Plays the client's matching flows end to end: mode choice, 1v1 and robot-filled rooms, a 3v3
 * team formed, left, joined and fought, a friend invited and kicked, and a challenge level. Each
 * test reaches the main screen, then alternates Click with RunUntil waits on window state and
 * string checks on the Screen dump. Peer objects act as second players by sending protocol
 * messages to the server. Every test ends by asserting the session recorded no exceptions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one at a time; these tests read process-wide singletons
/// such as PlayerInfo.Singleton and TeamService.Singleton.
/// </summary>
[Collection("engine")]
public class MatchTests
{
    /// <summary>
    /// Counts non-overlapping occurrences as pieces minus one: splitting "a X b X c" on "X" gives
    /// three pieces, so 2; text that is absent gives one piece and 0.
    /// </summary>
    static int Count(string screen, string what) { return screen.Split(what).Length - 1; }

    [Fact]
    public void ModeSelectMatchesWithRobotsCancelReturnsAndReadyLoadsTheBattle()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            game.Click("WindowMainScrene/btn_match");
            game.Click("WindowModelSelect/btn_help");
            Assert.Contains("txt_content \"我是内容\"", game.Screen());
            game.Click("WindowHelpExplain/btn_close");
            // The close takes effect within Click, so Open is false with no run step in between.
            Assert.False(BattleSteps.Open("WindowHelpExplain"));
            game.Click("WindowModelSelect/btn_1v1");
            game.RunUntil(() => BattleSteps.Open("WindowReadyScreen"), "the ready screen");
            string screen = game.Screen();
            Assert.Contains("txt_type \"1v1匹配\"", screen);
            Assert.Equal(2, Count(screen, "ins_role(Clone)"));
            Assert.Contains("txt_name \"tester\"", screen);
            Assert.Contains("txt_hero \"小布\"", screen);
            game.Click("WindowReadyScreen/ins_selectHero/btn_skin");
            Assert.Contains("txt_desc \"皮肤\"", game.Screen());
            // The trial skin (its card is in the bag) asks first; declined, the card stays and the skin stays unpicked.
            game.Click("WindowReadyScreen/ins_selectHero/obj_heroSkin/content/cel_skin/btn_skin/obj_probation");
            game.RunUntil(() => BattleSteps.Open("WindowPopup"), "the trial card's question");
            game.Click("WindowPopup/btnLeft");
            // Half a second lets the declined popup close before it and the skin's trial marker
            // are checked.
            game.Run(0.5f);
            Assert.False(BattleSteps.Open("WindowPopup"));
            Assert.Contains("obj_probation", game.Screen());
            lock (game.Server.Store)
                Assert.Equal(1, game.Server.Store.All.Single(a => a.Role != null).Role.Items.Single(i => i.modelId == 6001).count);
            game.Click("WindowReadyScreen/ins_selectHero/btn_return");

            // The trial hero (its card is in the bag) asks too; accepted, the card is used and the hero picked.
            game.Click("WindowReadyScreen/ins_selectHero/obj_heroList/content/cel_hero#2/btn_hero");
            game.RunUntil(() => BattleSteps.Open("WindowPopup"), "the trial hero card's question");
            Assert.Contains("txtContent \"是否使用小萌体验卡?\"", game.Screen());
            game.Click("WindowPopup/btnRight");
            game.RunUntil(() => game.Screen().Contains("txt_hero \"小萌\""), "the trial hero picked");
            Assert.True(HeroTests.Shows(UIDriver.Find("WindowReadyScreen/ins_selectHero/obj_heroList/content/cel_hero#2").transform, "obj_select"));
            lock (game.Server.Store)
                Assert.DoesNotContain(game.Server.Store.All.Single(a => a.Role != null).Role.Items, i => i.modelId == 7001);
            // Accepting leaves a hero skin showcase window open, closed here before the ready
            // screen is used again.
            game.Click("WindowGetHeroSkinShow/btn_close");

            // Cancelling goes back to the main screen with nothing started.
            game.Click("WindowReadyScreen/btn_cancel");
            game.RunUntilShown("WindowMainScrene");
            Assert.False(BattleSteps.Open("WindowReadyScreen"));

            // Chaos fight: three robots fill the room; ready starts the battle's loading and then the battle.
            game.Click("WindowMainScrene/btn_match");
            game.Click("WindowModelSelect/btn_random");
            game.RunUntil(() => BattleSteps.Open("WindowReadyScreen"), "the ready screen");
            screen = game.Screen();
            Assert.Contains("txt_type \"4人混战\"", screen);
            Assert.Equal(4, Count(screen, "ins_role(Clone)"));
            // Three ready markers among four entries, matching the three robots; the player has
            // not pressed ready yet.
            Assert.Equal(3, Count(screen, "obj_ready"));
            game.Click("WindowReadyScreen/btn_ready");
            // Ready leads first to the loading window, which repeats the mode label, and only then
            // to the battle.
            game.RunUntil(() => BattleSteps.Open("WindowBattleLoading"), "the battle's loading");
            Assert.Contains("txt_type \"4人混战\"", game.Screen());
            game.RunUntil(() => BattleSteps.Open("WindowBattling"), "the battle");
            Assert.Equal(4, SingletonTemplate<PlayerManager>.Singleton.getAllActor().Count);
            Assert.Empty(game.Exceptions);
        }
    }

    [Fact]
    public void A3v3TeamIsLedIntoAMatchOrLeft()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            game.Click("WindowMainScrene/btn_match");
            game.Click("WindowModelSelect/btn_3v3");
            game.RunUntil(() => BattleSteps.Open("WindowTeamFight"), "the team window");
            string screen = game.Screen();
            Assert.Contains("txt_name \"tester\"", screen);
            // Whoever opens a 3v3 team leads it, and with no other member there is nobody to kick.
            Assert.Contains("obj_leader", screen);
            Assert.DoesNotContain("btn_kick", screen);
            game.Click("WindowTeamFight/btn_leave");
            // Open on the main screen alone would not prove the team window closed, so the wait
            // needs both.
            game.RunUntil(() => BattleSteps.Open("WindowMainScrene") && !BattleSteps.Open("WindowTeamFight"), "the main screen");

            game.Click("WindowMainScrene/btn_match");
            game.Click("WindowModelSelect/btn_3v3");
            game.RunUntil(() => BattleSteps.Open("WindowTeamFight"), "the team window");
            game.Click("WindowTeamFight/btn_start");
            game.RunUntil(() => BattleSteps.Open("WindowReadyScreen"), "the ready screen");
            screen = game.Screen();
            Assert.Contains("txt_type \"3v3匹配\"", screen);
            // Six role entries, a full 3v3 room, although the team held only the player.
            Assert.Equal(6, Count(screen, "ins_role(Clone)"));
            Assert.Empty(game.Exceptions);
        }
    }

    [Fact]
    public void TheLeaderInvitesAFriendWhoJoinsAndIsKicked()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var friend = new Peer(game, "buddy"))
            {
                // The peer befriends the player first; the invite below clicks that friend's row
                // in the team window's friend list.
                friend.BefriendGame(game);
                game.Click("WindowMainScrene/btn_match");
                game.Click("WindowModelSelect/btn_3v3");
                game.RunUntil(() => BattleSteps.Open("WindowTeamFight"), "the team window");
                game.Click("WindowTeamFight/com_friendList/content/cel_friend(Clone)/btn_invite");
                game.RunUntil(() => friend.Has<Message.ResTeamInvite>(), "the invite");
                // The reply names the inviter by the player's role id.
                friend.Send(new Message.ReqIsAgreeInvite { inviteId = PlayerInfo.Singleton.roleId, agree = true });
                game.RunUntil(() => TeamService.Singleton.teamList.Count == 2, "the new member");
                string screen = game.Screen();
                Assert.Contains("txt_name \"buddy\"", screen);
                // Once buddy is a member, no friend row is left to invite.
                Assert.DoesNotContain("cel_friend(Clone)", screen);
                game.Click("WindowTeamFight/ins_member1/obj_info/btn_kick");
                // The kick is confirmed on both sides: the client's team list back to one and the
                // peer told with ResDeleteTeamMember.
                game.RunUntil(() => TeamService.Singleton.teamList.Count == 1 && friend.Has<Message.ResDeleteTeamMember>(), "the kick");
                Assert.Contains("btn_invite", game.Screen());
                Assert.Empty(game.Exceptions);
            }
        }
    }

    [Fact]
    public void AnInviteeAcceptsInItsWindowAndTheLeaderStartsTheTeamsMatchWhoseResultShowsThePlayersOwnRow()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var leader = new Peer(game, "boss"))
            {
                // The peer opens its own team and leads it, so the player joins as an ordinary
                // member.
                leader.Send(new Message.ReqStartTeam());
                game.RunUntil(() => leader.Has<Message.ResTeamInfo>(), "the leader's team");
                leader.Send(new Message.ReqTeamInvite { roleId = PlayerInfo.Singleton.roleId });
                game.RunUntil(() => BattleSteps.Open("WindowFightInvite"), "the invite window");
                Assert.Contains("玩家[boss]邀请你加入3V3组队游戏", game.Screen());
                game.Click("WindowFightInvite/btnYes");
                game.RunUntilShown("WindowTeamFight");
                string screen = game.Screen();
                Assert.Contains("txt_name \"boss\"", screen);
                Assert.Contains("txt_name \"tester\"", screen);
                // As a member the player is shown no start button; the match is started by the
                // leader's ReqMatch instead.
                Assert.DoesNotContain("btn_start [", screen);
                leader.Send(new Message.ReqMatch { type = (int)ReqFightType.Team });
                game.RunUntil(() => BattleSteps.Open("WindowReadyScreen"), "the ready screen");
                Assert.Contains("txt_name \"boss\"", game.Screen());
                // Both sides ready, the peer by message and the player by the button, before the
                // map arrives.
                leader.Send(new Message.ReqReady { ready = true });
                game.Click("WindowReadyScreen/btn_ready");
                game.RunUntil(() => leader.Has<Message.ResMapAllInfo>(), "the battle's map");
                // The peer answers the map with its loading state; the battle windows are awaited
                // after it.
                leader.Send(new Message.ReqLoadMapState { amount = 100 });
                game.RunUntil(() => BattleSteps.Open("WindowBattling") && BattleSteps.Open("WindowJoystick"), "the battle");
                game.Run(0.5f);
                // Along the top row and down into the enemy corner (6,4): a bubble there traps the robots around it, and walking back down finishes those at (6,3) and (6,4).
                BattleSteps.Walk(game, 1, 0, 2.5f);
                BattleSteps.Walk(game, 0, -1, 1.5f);
                game.Click("WindowBattling/ins_opt/btnBoom");
                BattleSteps.Walk(game, 0, 1, 0.8f);
                // Floating is the trapped state; at least two robots have to be caught by the one
                // bubble.
                game.RunUntil(() => SingletonTemplate<PlayerManager>.Singleton.getAllActor().Count(a => a.getCurState() == ActorState.Floating) >= 2, "the robots trapped");
                BattleSteps.Walk(game, 0, -1, 1.2f);
                game.RunUntil(() => BattleSteps.Open("WindowJiesuan"), "the result window");
                game.Run(0.5f);
                // The leader comes first in the camp; the kills shown are the player's.
                Assert.Contains("txt_killCount \"2\"", game.Screen());
                Assert.Empty(game.Exceptions);
            }
        }
    }

    [Fact]
    public void AChallengeLevelStartsItsBattleAndAWinLightsItsStar()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            // Touch_Tog is flipped in the settings before entering; the challenge's battle is then
            // awaited with WindowJoystickDynamic, where the team match waited for WindowJoystick.
            game.Click("WindowPlayerMoneyData/btn_setting");
            game.Click("WindowSystemSetting/Touch_Tog");
            game.Click("WindowSystemSetting/btnClose");
            game.Click("WindowMainScrene/btn_singleMode");
            game.RunUntil(() => BattleSteps.Open("WindowPVE"), "the single-player window");
            Assert.Contains("txtName \"小镇试炼\"", game.Screen());
            Assert.Contains("txt_money \"300\"", game.Screen());
            // Reads the color of the level's first star image, which tells its lit or unlit state.
            Color Star() { return UIDriver.Find("WindowPVE/com_ContainerGridVertical/content/cel_item(Clone)/img_star1").GetComponent<Image>().color; }
            // Grey at half strength before any win.
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Star());

            game.Click("WindowPVE/com_ContainerGridVertical/content/cel_item(Clone)/btn_sure");
            game.Run(0.2f);
            string screen = game.Screen();
            Assert.Contains("txt_desc \"击败一个机器人\"", screen);
            Assert.Contains("txt_count \"1\"", screen);
            game.Click("WindowPVEChallenge/btn_start");
            game.RunUntil(() => BattleSteps.Open("WindowBattling") && BattleSteps.Open("WindowJoystickDynamic"), "the challenge's battle");
            Assert.Equal(ReqFightType.Challenge, (ReqFightType)BattingData.matchId);
            Assert.Equal("小布机器人", BattleSteps.Robot.getName);

            BattleSteps.WalkToRobot(game);
            BattleSteps.TrapAndFinishRobot(game);
            // The first finish does not end the level: the robot revives and is finished again
            // before the result window is awaited.
            game.RunUntil(() => BattleSteps.Robot.getCurState() != ActorState.Dead, "the robot's revive");
            BattleSteps.TrapAndFinishRobot(game);
            game.RunUntil(() => BattleSteps.Open("WindowJiesuan"), "the result window");
            game.Click("WindowJiesuan/obj_optButton/btn_returnHall");
            game.RunUntil(() => BattleSteps.Open("WindowPVE"), "the single-player window");
            game.Run(0.2f);
            // After the win the star is white, and the money shown has gone from 300 to 200.
            Assert.Equal(Color.white, Star());
            Assert.Contains("txt_money \"200\"", game.Screen());
            Assert.Empty(game.Exceptions);
        }
    }
}
