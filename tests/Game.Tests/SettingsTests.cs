/*
 * Checks the settings window, the activity web page and the new-player guide through the client.
 * Settings go to PlayerPrefs and to a file that a new PlayerLocalSetting reads back, and a restart
 * applies the saved audio. The guide tests pass its steps with a key press and button clicks and
 * let the last steps end on their timers. The last test opens the settings after leaving a robot
 * battle.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class SettingsTests
{
    /// <summary>
    /// Find returns null for a missing path, as the activity test expects, so a wrong path throws
    /// here.
    /// </summary>
    static Slider Slider(string path) { return UIDriver.Find(path).GetComponent<Slider>(); }

    [Fact]
    public void SettingsAreSavedOnCloseAndKept()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("setter");
            g.Click("WindowPlayerMoneyData/btn_setting");
            g.RunUntil(() => g.Screen().Contains("WindowSystemSetting"), "the settings window");
            // The touch toggle starts on for a new player.
            Assert.Contains("Touch_Tog [Toggle on]", g.Screen());
            // The driver has no drag, so the slider is moved as a drag would move it.
            Slider("WindowSystemSetting/com_BGMSlider").value = 0.3f;
            Slider("WindowSystemSetting/com_SoundSlider").value = 0.6f;
            // The music volume follows the slider at once, before anything is saved.
            Assert.Equal(0.3f, AudioManager.Singleton.bgmAudio.volume);
            g.Click("WindowSystemSetting/Touch_Tog");
            g.Click("WindowSystemSetting/btnClose");
            // Closing the window saves the settings, so the touch toggle now reads 0 in
            // PlayerPrefs.
            Assert.DoesNotContain("WindowSystemSetting", g.Screen());
            Assert.Equal(0, PlayerPrefs.GetInt("fixedJoystick"));
            // What a restart reads: the saved file.
            var saved = new PlayerLocalSetting();
            // The file stores values as text, so 0.3 is compared as the string "0.3".
            Assert.Equal("0.3", saved.getData("BGMVolume"));
            Assert.Equal("0.6", saved.getData("SoundVolume"));
            g.Click("WindowPlayerMoneyData/btn_setting");
            g.RunUntil(() => g.Screen().Contains("WindowSystemSetting"), "the settings window again");
            Assert.Contains("com_BGMSlider [Slider 0.3]", g.Screen());
            Assert.Contains("Touch_Tog [Toggle off]", g.Screen());
            // Closing without a change saves the same values.
            g.Click("WindowSystemSetting/btnClose");
            saved = new PlayerLocalSetting();
            Assert.Equal("0.3", saved.getData("BGMVolume"));
            Assert.Equal("False", saved.getData("isPush"));
            // A restart: the audio follows the saved values.
            g.Restart();
            // After the restart, the music volume and the other sounds' volume read the saved 0.3
            // and 0.6.
            Assert.Equal(0.3f, AudioManager.Singleton.bgmAudio.volume);
            Assert.Equal(0.6f, AudioManager.Singleton.otherAudioVolume);
            // The assert message lists the caught exceptions when there are any.
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }

    [Fact]
    public void TheActivityPageOpensOnTheWebLayerAndCloses()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("reader");
            g.Click("WindowMainScrene/btn_activity");
            // The activity window is looked for under the PanelWeb layer.
            g.RunUntil(() => UIDriver.Find("PanelWeb/WindowActivity") != null, "the activity page");
            // The page's hot tab holds a UniWebView component.
            Assert.NotNull(UIDriver.Find("WindowActivity/com_webview_hot").GetComponent<UniWebView>());
            g.Click("WindowActivity/btn_close");
            // The window is gone from the UI right after the click, with no run in between.
            Assert.Null(UIDriver.Find("WindowActivity"));
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }

    [Fact]
    public void TheTutorialLeadsANewPlayerIntoTheGuideMatchAndEnds()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("learner");
            g.RunUntil(() => g.Screen().Contains("txt_content \"欢迎来到泡泡的世界！点一下继续\""), "the guide's first step");
            // A Mouse0 key press passes the first step.
            UIDriver.Key("Mouse0");
            g.RunUntil(() => g.Screen().Contains("点击【开始游戏】来一场新手对战吧"), "the second step");
            g.Click("WindowMainScrene/btn_startGame");
            g.RunUntil(() => UIDriver.Find("WindowReadyScreen/btn_ready") != null, "the guide match's ready screen");
            g.Click("WindowReadyScreen/btn_ready");
            // The guide match starts the battle, where the guide's last steps run on their timers and end it.
            g.RunUntil(() => !SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowGuide"), "the guide's end");
            // The client marks the guide as over, and the server role's GuideOver follows once
            // ReqQuitGuide arrives.
            Assert.True(SingletonTemplate<PlayerInfo>.Singleton.guideOver);
            g.RunUntil(() => { lock (g.Server.Store) { return g.Server.Store.Find(a => a.Role != null && a.Role.Name == "learner").Role.GuideOver; } }, "ReqQuitGuide");
        }
    }

    [Fact]
    public void ATutorialStepFinishedEarlyDoesNotCutTheNextStepShort()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("hurry");
            g.RunUntil(() => g.Screen().Contains("txt_content \"欢迎来到泡泡的世界！点一下继续\""), "the guide's first step");
            UIDriver.Key("Mouse0");
            g.Click("WindowMainScrene/btn_startGame");
            g.RunUntil(() => UIDriver.Find("WindowReadyScreen/btn_ready") != null, "the guide match's ready screen");
            g.Click("WindowReadyScreen/btn_ready");
            g.RunUntil(() => g.Screen().Contains("用摇杆移动，点炸弹按钮放下泡泡"), "the 4-second step");
            // At 2.5 s into the 4-second step, 1.5 s of it remain.
            g.Run(2.5f);
            // A bubble ends that step early; the next one still runs its own 3 seconds.
            g.Click("WindowBattling/ins_opt/btnBoom");
            // 2 s later the time is inside the next step's 3 s, though past the end of the first
            // step's 4 s. That step's text must still show, which proves its 3 s counted from its
            // own start.
            g.Run(2f);
            Assert.Contains("泡泡炸到对手就能赢！新手引导完成", g.Screen());
            g.RunUntil(() => !SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowGuide"), "the guide's end");
        }
    }

    [Fact]
    public void TheSettingsOpenInTheMainScreenAfterQuittingARobotBattle()
    {
        using (var g = new GameSession())
        {
            BattleSteps.StartRobotBattle(g);
            g.Click("WindowBattling/btnSeting");
            g.Click("WindowSystemSetting/btnQuitGame");
            g.RunUntilShown("WindowPVE");
            g.Click("WindowPlayerMoneyData/btn_return");
            g.RunUntil(() => BattleSteps.Open("WindowMainScrene"), "the main screen");
            g.Click("WindowPlayerMoneyData/btn_setting");
            // Gives the settings one second to open; the toggle must then be on screen, whether on
            // or off, and no loading window may be open.
            g.Run(1f);
            Assert.Contains("Touch_Tog [Toggle", g.Screen());
            Assert.False(BattleSteps.Open("WindowLoading"));
            Assert.True(g.Exceptions.Count == 0, string.Join("\n", g.Exceptions));
        }
    }
}
