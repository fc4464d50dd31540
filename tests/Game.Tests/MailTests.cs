/*
 * Tests the mail window against the in-process server: the welcome mail is read, its attachment
 * taken and the mail deleted, a friend's gift arrives as new mail, and claim-all empties every
 * attachment. Each action waits on MailService's client-side list, and the server side is checked
 * through Peer.Me.
 */
using System.Linq;
using Message;
using Xunit;

[Collection("engine")]
public class MailTests
{
    [Fact]
    public void MailIsReadTakenAndDeletedFromTheMainScreen()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            game.Click("WindowMainScrene/btn_mail");
            // The first tab shows a mail from the helper sender; the system tab holds the unread
            // welcome mail.
            Assert.Contains("txtName \"小助手\"", game.Screen());
            game.Click("WindowMailSystem/com_MainTag/tabSystem");
            Assert.Contains("txtTitle \"欢迎来到游戏\"", game.Screen());
            Assert.Contains("imgUnread", game.Screen());

            game.Click("cellMailInfo(Clone)/btnCell");
            // The read reply marks the mail with type 0 as read, and the unread marker goes away.
            game.RunUntil(() => MailService.Singleton.mailList.Single(m => m.mailType == 0).isRead, "the read reply");
            string mail = game.Screen();
            Assert.Contains("txtContent \"送上一份见面礼,请查收。\"", mail);
            Assert.Contains("txtNum \"500\"", mail);
            Assert.DoesNotContain("imgUnread", mail);

            // Taking the attachment brings the client's gold to 500; the server role then has 20
            // diamonds and level 2.
            game.Click("WindowSingleMailInfo/btnGet");
            game.RunUntil(() => MailService.Singleton.getItemMail().Count == 0, "the attachment");
            Assert.Equal(500, PlayerInfo.Singleton.gold);
            var me = Peer.Me(game);
            Assert.Equal(20, me.Diamond);
            Assert.Equal(2, me.Level);

            // Only the read mail is deleted, leaving one mail on both client and server.
            game.Click("WindowMailSystem/btnDelete");
            game.RunUntil(() => MailService.Singleton.mailList.Count == 1, "the delete reply");
            Assert.DoesNotContain("cellMailInfo(Clone)", game.Screen());
            Assert.Equal("小助手", me.Mails.Single().senderName);

            // The friend mail is unread, so nothing can be deleted: a tip and no request.
            game.Click("WindowMailSystem/btnDelete");
            Assert.Contains("没有可以删除的邮件!", game.Screen());
            // After 0.3 s the server still holds its one mail, so no delete request was sent.
            game.Run(0.3f);
            Assert.Single(me.Mails);
            Assert.Empty(game.Exceptions);
        }
    }

    [Fact]
    public void AFriendsGiftArrivesAsANewMailAndClaimAllTakesEveryAttachment()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            using (var alice = new Peer(game, "alice"))
            {
                alice.BefriendGame(game);
                game.Click("WindowMainScrene/btn_mail");
                // Alice's gift, sent type 1 to the local role, arrives while the mail window is
                // open.
                alice.Send(new ReqSendGift { sendType = 1, toRoleId = PlayerInfo.Singleton.roleId });
                game.RunUntil(() => game.Screen().Contains("txtName \"alice\""), "the new mail");
                Assert.Contains("txtTitle \"好友赠送\"", game.Screen());

                // Claim all takes the gift and the welcome mail's attachment, each with its own reply.
                game.Click("WindowMailSystem/btnGetItem");
                game.RunUntil(() => MailService.Singleton.getItemMail().Count == 0, "the attachments");
                var me = Peer.Me(game);
                // Gold is 500 from the welcome attachment plus 100 from alice's gift.
                Assert.Equal(600, me.Gold);
                // Every mail is marked received, with its item list emptied.
                Assert.All(me.Mails, m => Assert.True(m.isAttachReceived && m.itemList.Count == 0));

                // A second claim-all finds nothing and shows only a tip.
                game.Click("WindowMailSystem/btnGetItem");
                Assert.Contains("没有可以领取附件的邮件!", game.Screen());
                Assert.Empty(game.Exceptions);
            }
        }
    }
}
