/*
 * Checks that a fresh GameSession opens on the login screen with its three login buttons, that
 * conf.zip exists under GameConfig.DataPath, and that no exceptions occurred.
 */
using Xunit;

[Collection("engine")]
public class StartTests
{
    [Fact]
    public void StartGoesFromGameManagerToTheLoginScreen()
    {
        using (var game = new GameSession())
        {
            string screen = game.Screen();
            Assert.Contains("WindowLoginScreen", screen);
            Assert.Contains("btn_guestLogin [Button]", screen);
            Assert.Contains("btn_IdLogin [Button]", screen);
            Assert.Contains("btn_WechatLogin [Button]", screen);
            Assert.True(System.IO.File.Exists(GameConfig.DataPath + "conf.zip"));
            Assert.Empty(game.Exceptions);
        }
    }
}
