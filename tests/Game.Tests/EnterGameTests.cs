/*
 * Drives the login flow end to end through a fresh GameSession per test: guest login, the server
 * list, character creation, the main screen and its heartbeat, and the popup shown when the server
 * goes away. Steps are UI clicks by object path, and checks read the screen dump, where a text
 * appears as its object name followed by the quoted text and a button as its name followed by
 * [Button]. The "engine" collection keeps these tests from running in parallel with the other
 * engine tests that share the game's singletons.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class EnterGameTests
{
    /// <summary>
    /// Path prefix of the enter-game panel inside the login window.
    /// </summary>
    const string Enter = "WindowLoginScreen/EnterGame/";

    /// <summary>
    /// Waits for the enter-game button to exist rather than a fixed time; RunUntil fails after ten
    /// real seconds and includes the screen dump.
    /// </summary>
    static void GuestLogin(GameSession game)
    {
        game.Click("WindowLoginScreen/LoginBtnGroup/btn_guestLogin");
        game.RunUntil(() => UIDriver.Find(Enter + "btn_enterGame") != null, "the enter-game panel");
    }

    [Fact]
    public void EnterTheGameCreateACharacterAndReachTheMainScreenWithItsHeartbeat()
    {
        using (var game = new GameSession())
        {
            int pings = 0;
            // Listens on the global dispatcher before entering, so pings sent during login are
            // counted too; only the rise after the main screen matters.
            SingletonTemplate<GED>.Singleton.ED.addListener((int)EventId.Ping, e => pings++);
            game.EnterMainScreen("hero1");
            string screen = game.Screen();
            Assert.Contains("txt_playerName \"hero1\"", screen);
            Assert.Contains("txt_level \"等级 1\"", screen);
            Assert.Contains("txt_count1 \"0\"", screen);
            Assert.Contains("btn_startGame [Button]", screen);
            // The role is checked on the server store too, not just on the client's label.
            Assert.Equal("hero1", game.Server.Store.Find(a => a.Role != null).Role.Name);
            int before = pings;
            // Six game seconds leave room for at least one ping if the heartbeat comes within five
            // seconds, as the failure text expects.
            game.Run(6);
            Assert.True(pings > before, "no ping after five seconds");
            // The server the panel offered first is saved as the last one used.
            Assert.Equal("1", PlayerLocalSetting.Singleton.getData("lastServiceID"));
            Assert.Empty(game.Exceptions);
        }
    }

    [Fact]
    public void TheServerListPicksAnOpenServerRefusesOneInMaintenanceAndTheChoiceIsRemembered()
    {
        using (var game = new GameSession())
        {
            GuestLogin(game);
            // The panel opens on server one, with a suffix that the server list below does not
            // show.
            Assert.Contains("txtServiceName \"本地一服(推荐)\"", game.Screen());
            game.Click(Enter + "btnChangeService");
            Assert.Contains("txtName \"本地一服\"", game.Screen());
            // A fresh guest has no server under the Mine tab.
            game.Click("WindowServerList/tabs/tabMine");
            Assert.DoesNotContain("txtName", game.Screen());
            game.Click("WindowServerList/tabs/tabAll");
            string list = game.Screen();
            int three = list.IndexOf("txtName \"本地三服\""), two = list.IndexOf("txtName \"本地二服\""), one = list.IndexOf("txtName \"本地一服\"");
            // The All tab must list servers three, two and one in that order; the whole dump is
            // the failure message.
            Assert.True(0 <= three && three < two && two < one, list);
            // Cells are numbered by their position among active cells, so with the order above #2
            // is server two and #1 is server three.
            game.Click("WindowAllServiceList/ContainerGridVertical/Content/cellServer#2");
            Assert.Contains("\"该服务器正在维护\"", game.Screen());
            // The maintenance tip leaves the list open; picking an open server closes it.
            Assert.True(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowServerList"));
            game.Click("WindowAllServiceList/ContainerGridVertical/Content/cellServer#1");
            Assert.False(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowServerList"));
            Assert.Contains("txtServiceName \"本地三服\"", game.Screen());

            game.Click(Enter + "btn_enterGame");
            game.RunUntil(() => SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowCreateCharacter"), "the create window");
            // The chosen server is saved once the game is entered.
            Assert.Equal("3", PlayerLocalSetting.Singleton.getData("lastServiceID"));
            // Restarting on the same persistent folder brings back the saved login, so the panel
            // comes back without clicking and keeps server three.
            game.Restart();
            game.RunUntil(() => UIDriver.Find(Enter + "btn_enterGame") != null, "the automatic login");
            Assert.Contains("txtServiceName \"本地三服\"", game.Screen());
        }
    }

    [Fact]
    public void TheCreateWindowRefusesAnEmptyOrTakenNameAndNoServerMeansChooseOne()
    {
        using (var game = new GameSession())
        {
            // A role named "taken" is made on another account before this client logs in, so the
            // name is already in use.
            lock (game.Server.Store) { game.Server.Store.CreateRole(game.Server.Store.Add(), "taken"); }
            GuestLogin(game);
            game.Click(Enter + "btn_enterGame");
            var wm = SingletonTemplate<WindowManager>.Singleton;
            game.RunUntil(() => wm.isWindowOpen("WindowCreateCharacter"), "the create window");
            // The window offers a random name from the name pool; emptied, it is refused.
            Assert.NotEmpty(UIDriver.Find("WindowCreateCharacter/input_name").GetComponent<UnityEngine.UI.InputField>().text);
            game.Type("WindowCreateCharacter/input_name", "");
            game.Click("WindowCreateCharacter/btn_sure");
            game.Type("WindowCreateCharacter/input_name", "taken");
            game.Click("WindowCreateCharacter/btn_sure");
            // Half a second lets any reply to the two refused attempts arrive; the window must
            // still be open and the store must hold only the earlier role.
            game.Run(0.5f);
            Assert.True(wm.isWindowOpen("WindowCreateCharacter"));
            Assert.Single(game.Server.Store.All.FindAll(a => a.Role != null));
            game.Type("WindowCreateCharacter/input_name", "fresh");
            game.Click("WindowCreateCharacter/btn_sure");
            game.RunUntil(() => wm.isWindowOpen("WindowMainScrene"), "the main screen");

            game.Restart();
            // Set before the automatic login finishes, to an id none of the listed servers has, so
            // entering must ask for a server instead.
            SingletonTemplate<ServiceListManager>.Singleton.lastServiceID = "9";
            game.RunUntil(() => UIDriver.Find(Enter + "btn_enterGame") != null, "the automatic login");
            game.Click(Enter + "btn_enterGame");
            Assert.Contains("\"请选择服务器\"", game.Screen());
        }
    }

    /// <summary>
    /// Runs once for each popup button, since both are expected to lead back to login.
    /// </summary>
    [Theory]
    [InlineData("btnRight")]
    [InlineData("btnLeft")]
    public void LosingTheServerOffersAWayBackToLogin(string button)
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            // Stopping the server drops the connection the client holds, which is what raises the
            // disconnect popup.
            game.Server.Stop();
            game.RunUntil(() => game.Screen().Contains("\"与服务器断开连接,返回服务器界面\""), "the disconnect popup");
            game.Click("WindowPopup/" + button);
            game.RunUntil(() => SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowLoginScreen"), "the login screen");
            Assert.False(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowMainScrene"));
            Assert.Empty(game.Exceptions);
        }
    }
}
