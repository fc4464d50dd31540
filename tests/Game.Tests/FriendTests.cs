/*
 * Tests the friend system through the friends window while Peer clients act as other players on
 * the same in-process server. Each test drives the local client by UI paths and then checks three
 * places: the screen dump, the messages a peer received (Has and All by message type), and the
 * server-side roles read through Peer.Me or a peer's Role. Requests sent by a peer reach the local
 * client through the server, so every cross-player step waits with RunUntil instead of a fixed
 * delay.
 */
using System.Linq;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class FriendTests
{
    static bool Open(string window) { return SingletonTemplate<WindowManager>.Singleton.isWindowOpen(window); }

    /// <summary>
    /// After the window opens, two tenths of a second more run before its content is read.
    /// </summary>
    static void OpenFriends(GameSession game)
    {
        game.Click("WindowMainScrene/btn_friends");
        game.RunUntil(() => Open("WindowFriendMain"), "the friends window");
        game.Run(0.2f);
    }

    [Fact]
    public void FindAddAndGiveGoldFromTheFriendsWindow()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var alice = new Peer(game, "alice"))
            {
                // Alice is already connected before the window opens.
                OpenFriends(game);
                Assert.Contains("txt_uiName \"好 友\"", game.Screen());
                game.Click("WindowFriendMain/btnFindFriend");
                Assert.Contains("txt_playerName \"tester\"", game.Screen());
                // The find panel draws a QR code texture for the local player.
                Assert.NotNull(UIDriver.Find("WindowFindFriend/obj_FindFriend/com_qrcode").GetComponent<RawImage>().texture);
                game.Click("obj_btns/btn_qrCode");
                // The QR button opens a webcam panel, and its close button removes it from the
                // screen.
                Assert.Contains("com_webcam", game.Screen());
                game.Click("com_webcam/btn_closeWebCam");
                Assert.DoesNotContain("com_webcam", game.Screen());
                game.Click("obj_btns/btn_wx");

                // An id shorter than t_global 1109 (6) is not searched.
                string id = alice.Role.RoleId.ToString();
                // Substring(0, 5) assumes alice's role id has at least five digits.
                game.Type("obj_FindFriend/com_InputField", id.Substring(0, 5));
                game.Run(0.3f);
                // No result row appears for the short id.
                Assert.DoesNotContain("ins_findPayerInfo", game.Screen());
                game.Type("obj_FindFriend/com_InputField", id);
                game.RunUntil(() => game.Screen().Contains("txt_findPlayerName \"alice\""), "the search result");

                game.Click("ins_findPayerInfo/btn_addFriend");
                // The add request reaches alice as a ResFriendAddData that names the sender.
                game.RunUntil(() => alice.Has<ResFriendAddData>(), "alice's request");
                Assert.Equal("tester", alice.All<ResFriendAddData>().Single().addData.name);
                Assert.Contains("已发送请求信息,等待对方通过", game.Screen());
                game.Click("WindowFindFriend/btn_close");

                // Alice accepts through the one-key accept message with the local role id, so the
                // friendship is made from her side.
                alice.Send(new ReqAcceptFriendOneKey { roleId = PlayerInfo.Singleton.roleId, isAccept = true });
                game.RunUntil(() => game.Screen().Contains("txtName \"alice\""), "alice's row");
                Assert.Contains("在线", game.Screen());
                // The filter box hides rows whose name does not match; "ali" matches alice and an
                // empty filter shows all rows again.
                game.Type("WindowFriendMain/com_inputChack", "zz");
                Assert.DoesNotContain("txtName \"alice\"", game.Screen());
                game.Type("WindowFriendMain/com_inputChack", "ali");
                Assert.Contains("txtName \"alice\"", game.Screen());
                game.Type("WindowFriendMain/com_inputChack", "");

                // Giving gold sends alice a mail with one item of 100, records her id in
                // getFreeGoldRole and disables the button.
                game.Click("cellFriendData(Clone)/btnGiveGold");
                game.RunUntil(() => alice.Has<ResNewMail>(), "the gift mail");
                Assert.Equal(100, alice.All<ResNewMail>().Single().newMail.itemList.Single().count);
                Assert.Contains(alice.Role.RoleId, FriendService.Singleton.getFreeGoldRole);
                Assert.False(UIDriver.Find("cellFriendData(Clone)/btnGiveGold").GetComponent<Button>().enabled);

                // alice leaves: her row turns off line.
                alice.Dispose();
                // Disposing the peer disconnects it, and the row's status text changes to offline.
                game.RunUntil(() => game.Screen().Contains("离线"), "alice's state");
                Assert.Empty(game.Exceptions);
            }
        }
    }

    [Fact]
    public void RequestsAreAcceptedOrDeclinedInTheRequestList()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var alice = new Peer(game, "alice"))
            using (var carol = new Peer(game, "carol"))
            {
                OpenFriends(game);
                // Two requests arrive one after another; each wait checks the client's request
                // list count, so the second cannot be mistaken for the first.
                alice.Send(new ReqAddFriend { roleId = PlayerInfo.Singleton.roleId, description = "hi" });
                game.RunUntil(() => FriendService.Singleton.reqAddList.Count == 1, "alice's request");
                carol.Send(new ReqAddFriend { roleId = PlayerInfo.Singleton.roleId });
                game.RunUntil(() => FriendService.Singleton.reqAddList.Count == 2, "two requests");
                // The tip marker shows while requests are pending.
                Assert.Contains("imgTip", game.Screen());

                game.Click("WindowFriendMain/btnOpenReqList");
                // The list header shows two pending requests out of 50.
                Assert.Contains("txtNum \"2 / 50\"", game.Screen());
                // The first request cell is alice's; accepting it sends her a ResFriendData with
                // order 1.
                game.Click("cellFriendReqData(Clone)/btnYes");
                game.RunUntil(() => alice.Has<ResFriendData>(), "alice's new friend");
                Assert.Equal(1, alice.All<ResFriendData>().Single().order);
                // Declining carol empties the list, which brings up the empty-list tip.
                game.Click("cellFriendReqData(Clone)/btnNo");
                game.Run(0.3f);
                Assert.Contains("txtTip", game.Screen());

                // Server-side state: alice is the only friend, no request is left, and carol got
                // no friend data.
                var me = Peer.Me(game);
                Assert.Equal(new[] { alice.Role.RoleId }, me.Friends.Select(f => f.roleId));
                Assert.Empty(me.ReqAdds);
                Assert.False(carol.Has<ResFriendData>());
                Assert.Empty(game.Exceptions);
            }
        }
    }

    [Fact]
    public void AFriendIsDeletedAfterConfirmingAndCanThenBeFollowed()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var alice = new Peer(game, "alice"))
            {
                // BefriendGame makes alice and the local player friends before the window opens.
                alice.BefriendGame(game);
                OpenFriends(game);
                game.Click("cellFriendData(Clone)/btnZone");
                game.RunUntil(() => Open("WindowPlayerInfo"), "alice's profile");
                // Deleting first asks for confirmation; the right button confirms it.
                game.Click("ins_PlyerInofo/btnDelete");
                Assert.Contains("确定删除该好友吗?", game.Screen());
                game.Click("WindowPopup/btnRight");
                // The deletion reaches alice as a ResFriendData with order 2, and both server-side
                // friend lists end up empty.
                game.RunUntil(() => alice.All<ResFriendData>().Any(d => d.order == 2), "the deletion");
                Assert.Empty(Peer.Me(game).Friends);
                Assert.Empty(alice.Role.Friends);

                // The profile stays open after the deletion, and following alice then makes her a
                // hidden entry on both client and server.
                game.Click("ins_PlyerInofo/btnFollow");
                game.RunUntil(() => FriendService.Singleton.getPlayerIsMyHidden(alice.Role.RoleId), "the follow");
                Assert.Equal(alice.Role.RoleId, Peer.Me(game).HiddenLovers.Single().roleId);
                Assert.Empty(game.Exceptions);
            }
        }
    }

    [Fact]
    public void AReferrerIsSetOnceAndInviteRewardsFollowTheirConditions()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var alice = new Peer(game, "alice"))
            {
                OpenFriends(game);
                game.Click("WindowFriendMain/btnInvite");
                // The invite panel shows the local role id.
                Assert.Contains("txtMyId \"" + PlayerInfo.Singleton.roleId + "\"", game.Screen());

                // An empty referrer id is not sent.
                game.Click("ins_Referrer/btnInviteOther");
                Assert.Contains("请输入玩家id", game.Screen());
                // The server still has no inviter for the local role.
                Assert.Equal(0, Peer.Me(game).InviterId);

                game.Type("ins_Referrer/com_InputField", alice.Role.RoleId.ToString());
                game.Click("ins_Referrer/btnInviteOther");
                // The referrer id appears in the panel, and alice's invite count goes up to 1.
                game.RunUntil(() => game.Screen().Contains("txtReferrerId \"" + alice.Role.RoleId + "\""), "the referrer");
                game.RunUntil(() => alice.All<ResInviteInfo>().Any(i => i.inviteCount == 1), "alice's invite count");

                // Row 2 (a referrer and level 1) is met; row 1 (one invited player) is not.
                game.Click("ins_Referrer/ContainerVertical/Content/cellInviteAward(Clone)/btnGet");
                // The reward sets the local diamonds to 10.
                game.RunUntil(() => PlayerInfo.Singleton.diamond == 10, "the reward");
                game.Click("ins_Mycode/ContainerVertical/Content/cellInviteAward(Clone)/btnGet");
                Assert.Contains("条件未达成哦~,请多多邀请玩家哦~", game.Screen());

                // Alice claims reward 1 twice; only one ResInviteReward comes back, the second
                // claim gets a system tip, and her server-side gold is 200.
                alice.Send(new ReqInviteReward { rewardId = 1 });
                alice.Send(new ReqInviteReward { rewardId = 1 });
                game.RunUntil(() => alice.All<ResSystemInfo>().Any(i => i.content == "条件未达成"), "the second claim's tip");
                Assert.Single(alice.All<ResInviteReward>());
                Assert.Equal(200, alice.Role.Gold);
                Assert.Empty(game.Exceptions);
            }
        }
    }
}
