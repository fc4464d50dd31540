/*
 * Checks chat between the game client and a Peer, a second player logged in beside it. Say builds
 * a word message for a channel, aimed at one role when a role id is given, and the Peer sends it
 * while the test watches the rendered screen. Messages sent from the client are read back from
 * what the Peer received. The second test first puts both players in one team so that team chat
 * has a channel.
 */
using System.Linq;
using Message;
using Xunit;

[Collection("engine")]
public class ChatTests
{
    static ReqSendChatInfo Say(ChatType type, string text, long to = 0)
    {
        // toData stays null for channel messages and is set only when a role id other than 0 is
        // passed.
        return new ReqSendChatInfo
        {
            type = type,
            data = new ChatCellData { type = ChatCellType.WORD, word = new ChatWordCellData { content = text }, toData = to == 0 ? null : new ChatPrivateToPlayerData { toRoleId = to } },
        };
    }

    [Fact]
    public void WorldAndPrivateChatFromTheMainScreen()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var bob = new Peer(game, "bob"))
            {
                game.RunUntil(() => game.Screen().Contains("\"欢迎新玩家bob加入游戏!\""), "the rolling notice");
                game.Click("ins_UIChatCompent/btnOpenChat");
                // The chat window opens on the world tab.
                Assert.Contains("txtName \"世界\"", game.Screen());

                game.Click("objInputText/btnSend");
                // An empty input is refused locally with a prompt.
                Assert.Contains("请输入聊天内容", game.Screen());
                // World chat opens at t_global 1102 (level 2); the new player is level 1.
                game.Type("objInputText/inputChat", "hello");
                game.Click("objInputText/btnSend");
                Assert.Contains("世界聊天需要达到2级", game.Screen());

                bob.Send(Say(ChatType.WORLD, "hi all"));
                game.RunUntil(() => game.Screen().Contains("txt_content \"hi all\""), "bob's message");
                Assert.Contains("txtContent \"[世界]bob:hi all\"", game.Screen());
                // The level check stops the message before the server, so bob never gets a world
                // message from tester.
                Assert.False(bob.All<ResChatInfoRes>().Any(m => m.data.playerData.name == "tester"));

                // bob and the game's player become friends before the head popup is used.
                bob.BefriendGame(game);
                game.Click("cellWord(Clone)/img_touxiang");
                Assert.Contains("WindowChatHeadPop", game.Screen());
                // The head popup closes by itself within 2.2 seconds of game time.
                game.Run(2.2f);
                Assert.DoesNotContain("WindowChatHeadPop", game.Screen());
                game.Click("cellWord(Clone)/img_touxiang");
                game.Click("WindowChatHeadPop/objChat/btnChat");
                Assert.Contains("txtname \"bob\"", game.Screen());

                game.Type("objInputText/inputChat", "hi bob");
                game.Click("objInputText/btnEmoji");
                game.Click("WindowChatBiaoqing/obj_igBg/BQ3");
                // The chosen emoji is added to the input as a tag after the typed text.
                Assert.Contains("[Input \"hi bob<BQ3/>\"]", game.Screen());
                game.Click("objInputText/btnSend");
                game.RunUntil(() => bob.All<ResChatInfoRes>().Any(m => m.type == ChatType.PRIVATE), "the private message");
                Assert.Equal("hi bob<BQ3/>", bob.All<ResChatInfoRes>().Single(m => m.type == ChatType.PRIVATE).data.word.content);
                // bob receives the raw tag, while the sender's own bubble shows it turned into a
                // quad of size 60.
                game.RunUntil(() => game.Screen().Contains("txt_content \"hi bob<quad name=BQ3 size=60 width=1 />\""), "my bubble");

                // A message from bob while another tab is open marks his tab unread.
                game.Click("cellWorld(Clone)/togCell");
                bob.Send(Say(ChatType.PRIVATE, "yo", PlayerInfo.Singleton.roleId));
                game.RunUntil(() => game.Screen().Contains("imgXinPoint"), "the unread mark");
                Assert.Contains("txtContent \"[私聊]bob:yo\"", game.Screen());
                Assert.Empty(game.Exceptions);
            }
        }
    }

    [Fact]
    public void ATeamMessageReachesTheTeammatesTeamTab()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var bob = new Peer(game, "bob"))
            {
                // bob starts a team and invites the game's player; accepting the invite opens the
                // team window.
                bob.Send(new ReqStartTeam());
                game.RunUntil(() => bob.Has<ResTeamInfo>(), "bob's team");
                bob.Send(new ReqTeamInvite { roleId = PlayerInfo.Singleton.roleId });
                game.RunUntil(() => BattleSteps.Open("WindowFightInvite"), "the invite window");
                game.Click("WindowFightInvite/btnYes");
                game.RunUntil(() => BattleSteps.Open("WindowTeamFight"), "the team window");
                game.Click("ins_UIChatCompent/btnOpenChat");
                // In a team, the second tab cell is team chat.
                game.Click("cellWorld#2/togCell");
                Assert.Contains("txtName \"队伍\"", game.Screen());
                bob.Send(Say(ChatType.TEAM, "go team"));
                game.RunUntil(() => game.Screen().Contains("txt_content \"go team\""), "the team message");
                Assert.Empty(game.Exceptions);
            }
        }
    }
}
