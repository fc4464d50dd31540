/*
 * Checks the profile window against the session's server, from stats and the hero and battle tabs
 * through renaming, signatures and the other personal settings. OpenProfile seeds a role for this
 * device's guest account under the store lock, logs in and opens the profile, so the setup
 * callback decides what the client loads; the returned Role is later read under the same lock to
 * confirm server-side effects. Input drives the shared input dialog, while Text and Tip read
 * visible strings back.
 */
using System;
using System.Linq;
using Message;
using ServerStandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The profile job: info, heroes, battles, rename, signature, sex, head, voice and mood.</summary>
[Collection("engine")]
public class ProfileTests
{
    const string Info = "WindowPlayerInfo/ins_PlyerInofo/";

    /// <summary>A guest account whose role already exists (prepared on the server), logged in to the main screen, then its profile.</summary>
    static Role OpenProfile(GameSession game, Action<Role> setup)
    {
        Role me;
        lock (game.Server.Store)
        {
            Account a = game.Server.Store.Add();
            // Matching the account to this device's identifier lets the guest login reach this
            // prepared role; setup then runs inside the lock and before login, so its values are
            // what the client first receives.
            a.Imei = SystemInfo.deviceUniqueIdentifier;
            me = game.Server.Store.CreateRole(a, "tester");
            setup(me);
        }
        game.EnterMainScreen();
        game.UseServerUrls(1052, 1053, 1057, 1058);
        game.Click("WindowPlayerMoneyData/insheadPic");
        game.RunUntil(() => UIDriver.Find(Info + "txtName") != null, "the profile");
        // Half a second more after txtName appears, before callers read the rest of the profile.
        game.Run(0.5f);
        return me;
    }

    static string Text(string path)
    {
        GameObject go = UIDriver.Find(path);
        // Null when the object is absent, so Tip is null while no tip is shown.
        return go == null ? null : go.GetComponent<Text>().text;
    }

    static string Tip() { return Text("WindowTipNotifier/normal/textNormalContent"); }

    static BattleReport Battle(int heroId, bool win, int kills, int helps, int daysAgo)
    {
        // time is now minus daysAgo days in Unix milliseconds; daysAgo 0 gives the row whose time
        // text is checked in the battle tab.
        return new BattleReport { type = 1, heroId = heroId, win = win, killCount = kills, helpCount = helps, time = DateTimeOffset.UtcNow.AddDays(-daysAgo).ToUnixTimeMilliseconds() };
    }

    static void Input(GameSession game, string button, string text)
    {
        game.Click(Info + button);
        game.Type("WindowInputAction/com_InputField", text);
        // A refused entry keeps the dialog open, which is why tests retype and confirm again
        // without reopening it.
        game.Click("WindowInputAction/btnRight");
        game.Run(0.5f);
    }

    [Fact]
    public void RenameFromTheProfileShowsOnTheMoneyBar()
    {
        using (var game = new GameSession())
        {
            Role me = OpenProfile(game, r => { r.Gold = 500; r.Battles.Add(Battle(1901, true, 3, 1, 0)); r.Battles.Add(Battle(1902, false, 1, 0, 1)); r.Mvps = 1; });
            Assert.Equal("tester", Text(Info + "txtName"));
            Assert.Equal("2", Text("ins_FightRecord/txtGameNum"));
            Assert.Equal("50%", Text("ins_FightRecord/txtWinRate"));

            Input(game, "btnChangeName", "new name!");
            // The client refuses this name with a tip at once, and the dialog stays open for the
            // retry.
            Assert.Equal("名字不能包含特殊符号~", Tip());
            game.Type("WindowInputAction/com_InputField", "新名字");
            game.Click("WindowInputAction/btnRight");
            game.RunUntil(() => Text(Info + "txtName") == "新名字", "the new name");
            // The rename charged 100: gold 500 before, 400 after.
            lock (game.Server.Store) Assert.Equal(400, me.Gold);

            game.Click("WindowPlayerMoneyData/btn_return");
            game.RunUntil(() => Text("WindowPlayerMoneyData/insheadPic/txt_playerName") == "新名字", "the new name on the money bar");
        }
    }

    [Fact]
    public void NameAndSignatureRulesSendNothingAndATakenNameIsRefused()
    {
        using (var game = new GameSession())
        {
            lock (game.Server.Store) game.Server.Store.CreateRole(game.Server.Store.Add(), "taken");
            Role me = OpenProfile(game, r => r.Gold = 100);
            Input(game, "btnChangeName", "");
            Assert.Equal("请输入内容~", Tip());
            // Eight characters is one over the limit the tip names, refused with no run step.
            game.Type("WindowInputAction/com_InputField", "一二三四五六七八");
            game.Click("WindowInputAction/btnRight");
            Assert.Equal("昵称不能超过7个字~", Tip());
            game.Type("WindowInputAction/com_InputField", "taken");
            game.Click("WindowInputAction/btnRight");
            // The name held by the role created above is refused by the server, not the client, so
            // the tip is awaited.
            game.RunUntil(() => Tip() == "该名字已被使用", "the server's refusal");
            // Gold is zeroed only on the server, so the client still sends the rename and the cost
            // refusal comes back from the server.
            lock (game.Server.Store) me.Gold = 0;
            Input(game, "btnChangeName", "abc");
            game.RunUntil(() => Tip() == "改名所需消耗不足", "the server's cost check");
            // The refused renames left the name alone; gold goes back to 100 for the paid rename
            // below.
            lock (game.Server.Store) { Assert.Equal("tester", me.Name); me.Gold = 100; }
            // 21 characters are refused and exactly 20 accepted, so 20 is the inclusive limit.
            Input(game, "btnChangeSignature", new string('好', 21));
            Assert.Equal("个性签名不能超过20个字~", Tip());
            game.Type("WindowInputAction/com_InputField", new string('好', 20));
            game.Click("WindowInputAction/btnRight");
            game.RunUntil(() => Text(Info + "txtSignature") == new string('好', 20), "the new signature");
            Input(game, "btnChangeName", "abc");
            game.RunUntil(() => Text(Info + "txtName") == "abc", "the paid rename");
            // With the gold spent by the rename just made, this refusal's tip differs from the
            // server's cost tip above, and name and gold stay as they were.
            Input(game, "btnChangeName", "abcd");
            Assert.Equal("玩家货币不足~", Tip());
            game.Click("WindowInputAction/btnLeft");
            // Only the paid rename took effect: name abc and gold 0 after its 100 was charged.
            lock (game.Server.Store) Assert.Equal(new object[] { "abc", 0L }, new object[] { me.Name, me.Gold });
        }
    }

    [Fact]
    public void ASignatureCostsNothingAfterTheRenameDialog()
    {
        using (var game = new GameSession())
        {
            OpenProfile(game, r => r.Gold = 0);
            Input(game, "btnChangeSignature", "第一");
            game.RunUntil(() => Text(Info + "txtSignature") == "第一", "the first signature");
            // Opening and cancelling the rename dialog in between must not make the next signature
            // cost gold, with gold at 0 throughout.
            game.Click(Info + "btnChangeName");
            game.Click("WindowInputAction/btnLeft");
            Input(game, "btnChangeSignature", "第二");
            game.RunUntil(() => Text(Info + "txtSignature") == "第二", "the second signature");
        }
    }

    [Fact]
    public void HeroAndBattleReportsComeFromFinishedBattles()
    {
        using (var game = new GameSession())
        {
            OpenProfile(game, r => { r.Battles.Add(Battle(1901, true, 3, 1, 2)); r.Battles.Add(Battle(1902, true, 0, 0, 1)); r.Battles.Add(Battle(1902, false, 5, 2, 0)); });
            // Kills 3 + 0 + 5 = 8 and helps 1 + 0 + 2 = 3 across the seeded battles.
            Assert.Equal("8", Text("ins_FightRecord/txtKillNum"));
            Assert.Equal("3", Text("ins_FightRecord/txtSaveTeammate"));
            game.Click("WindowPersonalInfo/com_MainTag/tabHero");
            game.RunUntil(() => UIDriver.Find("cellOftenHero#2") != null, "two hero rows");
            // Hero 1902 ranks first with two games and one win, 50%; 1901, played once, comes
            // second.
            Assert.Equal(new[] { "1", "阿朵", "2", "50%" }, new[] { "txtRank", "txtName", "txtCount", "txtWinRate" }.Select(t => Text("cellOftenHero#1/" + t)));
            Assert.Equal("小布", Text("cellOftenHero#2/txtName"));
            game.Click("WindowPersonalInfo/com_MainTag/tabBattle");
            game.RunUntil(() => UIDriver.Find("cellFightRecord#3") != null, "three battle rows");
            // Battle rows run newest first: row 1 is the 5-kill battle from daysAgo 0, row 3 the
            // 3-kill one from two days back.
            Assert.Equal(new[] { "5", "今天" }, new[] { Text("cellFightRecord#1/txtKill"), Text("cellFightRecord#1/txtTime") });
            Assert.Equal("3", Text("cellFightRecord#3/txtKill"));
        }
    }

    [Fact]
    public void APublishedVoiceLowersTheMusicOnlyWhileItPlays()
    {
        using (var game = new GameSession())
        {
            // One second of silence, as the recording side stores it (gzip, 16500 Hz).
            OpenProfile(game, r => r.Voice = GZip.zip(new byte[16500]));
            float volume = AudioManager.Singleton.bgmAudio.volume;
            game.Click(Info + "btnVoice");
            game.Click("WindowRecordingVoice/btnPlay");
            // Playing the voice drops the music to 0.3; 1.5 seconds outlasts the one-second clip,
            // after which the old volume is back.
            Assert.Equal(0.3f, AudioManager.Singleton.bgmAudio.volume);
            game.Run(1.5f);
            Assert.Equal(volume, AudioManager.Singleton.bgmAudio.volume);
            Assert.Empty(game.Exceptions);
        }
    }

    [Fact]
    public void AnUploadedHeadAfterTheLoginsDownloadIsKeptWholeAtItsOwnSize()
    {
        using (var game = new GameSession())
        {
            // A unique temporary 64 by 64 PNG serves as the head address, with HeadType 1 on the
            // role.
            string photo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            System.IO.File.WriteAllBytes(photo, new Texture2D(64, 64).EncodeToPNG());
            OpenProfile(game, r => { r.HeadUrl = photo; r.HeadType = 1; });
            game.RunUntil(() => HeadImgManager.Singleton.getSelfUrlHead() != null, "the login's download");
            // An upload's new address for the same role downloads again in the same session.
            PlayerInfo.Singleton.setHeadUrl(photo);
            game.Run(0.5f);
            Assert.Empty(game.Exceptions);
            Assert.Equal(64, HeadImgManager.Singleton.getSelfUrlHead().rect.width);
        }
    }

    [Fact]
    public void SexHeadVoiceAndMood()
    {
        using (var game = new GameSession())
        {
            Role friend;
            // The friend's mood time is set to now; the personal info window is then expected to
            // show imgPoint.
            lock (game.Server.Store) { friend = game.Server.Store.CreateRole(game.Server.Store.Add(), "friend"); friend.MoodTime = DateTime.UtcNow; }
            Role me = OpenProfile(game, r => r.Friends.Add(new PlayerForFriendInfo { roleId = friend.RoleId, name = friend.Name }));
            Assert.NotNull(UIDriver.Find("WindowPersonalInfo/imgPoint"));

            game.Click(Info + "imgSex");
            game.Click("WindowPopup/btnRight");
            game.RunUntil(() => PlayerInfo.Singleton.sex == 1, "the new sex");

            game.Click(Info + "imgHead");
            game.Click("WindowChangeHead/btnSure");
            Assert.Equal("请选择要上传的图片", Tip());
            // Clicking cell 4 leaves the window open; cell 2 is then marked chosen and saved as
            // headId 2.
            game.Click("WindowChangeHead/com_Grid/Content/cellHead#4/btnHead");
            Assert.NotNull(UIDriver.Find("WindowChangeHead"));
            game.Click("WindowChangeHead/com_Grid/Content/cellHead#2/btnHead");
            Assert.NotNull(UIDriver.Find("cellHead#2/imgChoose"));
            game.Click("WindowChangeHead/btnSure");
            game.RunUntil(() => PlayerInfo.Singleton.headId == 2, "the new head");
            lock (game.Server.Store) Assert.Equal(new[] { 1, 2, 0 }, new[] { me.Sex, me.HeadId, me.HeadType });

            game.Click(Info + "btnVoice");
            game.Click("WindowRecordingVoice/btnRecording");
            Assert.Equal("没有检测到麦克风~", Tip());
            Assert.False(UIDriver.Find("WindowRecordingVoice/btnPush").GetComponent<Button>().interactable);
            game.Click("WindowRecordingVoice/btnClose");

            game.Click("WindowPersonalInfo/com_MainTag/tabBattle");
            game.RunUntil(() => Tip() == "玩家还没有参与任何模式的战斗哦", "the no-battle tip");
            Assert.Null(UIDriver.Find("cellFightRecord"));
            game.Click("WindowPersonalInfo/com_MainTag/tabSpace");
            game.Click("WindowPlayerSpace/btnEditorMood");
            game.Click("WindowBuildMood/btnRight");
            // An empty mood is refused with a tip; the typed one is stored on the role.
            Assert.Equal("发布内容不能为空!", Tip());
            game.Type("WindowBuildMood/com_InputField", "今天很开心");
            game.Click("WindowBuildMood/btnRight");
            game.RunUntil(() => Tip() == "发布成功!", "the posted mood");
            lock (game.Server.Store) Assert.Equal(new[] { "今天很开心" }, me.Moods);
            Assert.Empty(game.Exceptions);
        }
    }
}
