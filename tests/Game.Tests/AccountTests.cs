using ServerStandIn;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class AccountTests
{
    /// <summary>
    /// Path prefixes for the login, ID-login, register and change-password windows; a control path
    /// is a prefix plus the control's name inside that window.
    /// </summary>
    const string Login = "WindowLoginScreen/", Id = "WindowIDLoginGame/", Reg = "WindowRegisterGame/", Pwd = "WindowChangePassword/";

    /// <summary>
    /// Matches against the whole rendered screen, so a tip in any open window counts.
    /// </summary>
    static bool Shows(GameSession game, string text) { return game.Screen().Contains(text); }

    static void WaitForEnterPanel(GameSession game)
    {
        // The enter-game button only appears once a login has gone through; the label is what
        // RunUntil reports if it gives up waiting.
        game.RunUntil(() => UIDriver.Find(Login + "EnterGame/btn_enterGame") != null, "the enter-game panel");
    }

    /// <summary>
    /// Needs the register window already open. The password goes into both the password and repeat
    /// fields so they match. A code is requested and its success tip awaited before the code is
    /// typed, because register needs a code. Returns right after the register click without waiting
    /// for the outcome.
    /// </summary>
    static void FillRegister(GameSession game, string user, string password, string phone)
    {
        game.Type(Reg + "input_user", user);
        game.Type(Reg + "input_password", password);
        game.Type(Reg + "input_repeat", password);
        game.Type(Reg + "input_phone", phone);
        game.Click(Reg + "btn_getCode");
        game.RunUntil(() => Shows(game, "获取验证码成功"), "the code tip");
        // Straight after a code request the button shows its 60-second countdown text.
        Assert.Contains("60s后获得", game.Screen());
        game.Type(Reg + "input_code", "123456");
        game.Click(Reg + "btn_register");
    }

    static Account Registered(GameSession game, string user, string password, string phone)
    {
        // Locks the store, as the other tests do when they touch server data, so the account is
        // added and filled as one step.
        lock (game.Server.Store)
        {
            Account a = game.Server.Store.Add();
            a.Username = user; a.Password = password; a.Phone = phone;
            return a;
        }
    }

    [Fact]
    public void RegisterWithPhoneCodeLogsInAndTheNextStartLogsInByItself()
    {
        using (var game = new GameSession())
        {
            game.Click(Login + "LoginBtnGroup/btn_IdLogin");
            game.Click(Id + "btn_register");
            FillRegister(game, "alice", "abc123", "13800000001");
            WaitForEnterPanel(game);
            // After registering, the client logs in by itself and shows the server name on the
            // enter-game panel.
            Assert.Contains("txtServiceName \"本地一服(推荐)\"", game.Screen());
            Assert.False(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowRegisterGame"));
            // The phone typed into the register window was saved with the account.
            Assert.Equal("13800000001", game.Server.Store.Find(a => a.Username == "alice").Phone);

            // The new start reaches the enter-game panel with no typing, so registration left a
            // saved login behind.
            game.Restart();
            WaitForEnterPanel(game);
            Assert.Empty(game.Exceptions);
        }
    }

    [Fact]
    public void IdLoginWithAWrongPasswordClearsTheFieldsThenTheRightOneLogsIn()
    {
        using (var game = new GameSession())
        {
            Registered(game, "bob", "pass1", "13800000002");
            game.Click(Login + "LoginBtnGroup/btn_IdLogin");
            game.Type(Id + "input_id", "bob");
            game.Type(Id + "input_password", "wrong1");
            game.Click(Id + "btn_sure");
            game.RunUntil(() => Shows(game, "帐号或者密码错误"), "the wrong-password tip");
            // A failed login empties both inputs; the screen renders an input as its name followed
            // by its Input text.
            Assert.Contains("input_id [Input \"\"]", game.Screen());
            Assert.Contains("input_password [Input \"\"]", game.Screen());

            game.Type(Id + "input_id", "bob");
            game.Type(Id + "input_password", "pass1");
            game.Click(Id + "btn_sure");
            WaitForEnterPanel(game);
            Assert.False(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowIDLoginGame"));
            // The successful login's username is kept in the local player settings.
            Assert.Equal("bob", PlayerLocalSetting.Singleton.getData("username"));
        }
    }

    [Fact]
    public void ChangePasswordWithPhoneCodeThenLogInWithTheNewOne()
    {
        using (var game = new GameSession())
        {
            Registered(game, "carol", "old1", "13800000003");
            game.Click(Login + "LoginBtnGroup/btn_IdLogin");
            // The forget button opens the change-password window from the ID-login window.
            game.Click(Id + "btn_forget");
            game.Type(Pwd + "input_phone", "13800000003");
            game.Click(Pwd + "btn_getCode");
            game.RunUntil(() => Shows(game, "获取验证码成功"), "the code tip");
            game.Type(Pwd + "input_code", "123456");
            game.Type(Pwd + "input_password", "new2");
            game.Type(Pwd + "input_repeat", "new2");
            game.Click(Pwd + "btn_sure");
            game.RunUntil(() => Shows(game, "修改密码成功"), "the changed tip");
            // Only the change-password window closes, so the ID-login fields typed next are still
            // on screen.
            Assert.False(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowChangePassword"));

            game.Type(Id + "input_id", "carol");
            game.Type(Id + "input_password", "new2");
            game.Click(Id + "btn_sure");
            WaitForEnterPanel(game);
        }
    }

    [Fact]
    public void AGuestBindsAnAccountFromTheProfileAndLogsOut()
    {
        using (var game = new GameSession())
        {
            game.EnterMainScreen();
            game.Click("WindowPlayerMoneyData/insheadPic");
            game.RunUntil(() => UIDriver.Find("ins_PlyerInofo/btnChangeId") != null, "the profile");
            // An unbound account's profile offers the bind-account button.
            Assert.Contains("\"绑定帐号\"", game.Screen());
            game.Click("ins_PlyerInofo/btnChangeId");
            FillRegister(game, "dave", "pw4", "13800000004");
            game.RunUntil(() => Shows(game, "绑定帐号成功"), "the bound tip");
            // The store account carrying an Imei is the one that entered the game, and binding
            // gave it dave's username and set the saved login type to ID and password.
            Account guest = game.Server.Store.Find(a => a.Imei != null);
            Assert.Equal("dave", guest.Username);
            Assert.Equal("IDPassWord", PlayerLocalSetting.Singleton.getData("LoginType"));

            game.Restart();
            WaitForEnterPanel(game);
            // On the enter-game panel the change-ID button asks whether to log out, and the
            // popup's right button confirms.
            game.Click(Login + "EnterGame/btnChangeId");
            Assert.Contains("\"是否需要注销帐号\"", game.Screen());
            game.Click("WindowPopup/btnRight");
            game.RunUntil(() => UIDriver.Find(Login + "LoginBtnGroup/btn_guestLogin") != null, "the login buttons");
            // Logging out removes LoginType from the local settings and brings back the login
            // buttons.
            Assert.False(PlayerLocalSetting.Singleton.hasDataInJson("LoginType"));
            Assert.Empty(game.Exceptions);
        }
    }

    [Fact]
    public void WeChatAndQQAnswerAsAPhoneWithoutTheApp()
    {
        using (var game = new GameSession())
        {
            // With no app installed, a WeChat login is answered as cancelled after a short run.
            game.Click(Login + "LoginBtnGroup/btn_WechatLogin");
            game.Run(0.2f);
            Assert.Contains("\"已取消\"", game.Screen());
            // QQ is requested on LoginManager directly, and it must not leave the wait window
            // open.
            SingletonTemplate<LoginManager>.Singleton.reqQQLogin();
            game.Run(0.2f);
            Assert.False(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowWait"));
            // Guest login still works after both failed attempts.
            game.Click(Login + "LoginBtnGroup/btn_guestLogin");
            WaitForEnterPanel(game);
        }
    }

    [Fact]
    public void AnOddPasswordOrPhoneShowsTheTipAndSendsNothing()
    {
        using (var game = new GameSession())
        {
            game.Click(Login + "LoginBtnGroup/btn_IdLogin");
            game.Type(Id + "input_id", "eve");
            // A password with a space and a punctuation mark fails the local check, and the tip
            // shows at once, before any game time runs.
            game.Type(Id + "input_password", "pa ss!");
            game.Click(Id + "btn_sure");
            Assert.Contains("密码是由数字加字母的方式组成,请重新输入", game.Screen());
            game.Click(Id + "btn_register");
            // A five-digit phone fails the local phone check in the same way.
            game.Type(Reg + "input_phone", "12345");
            game.Click(Reg + "btn_getCode");
            Assert.Contains("电话号码不规范,请重新输入", game.Screen());
            // After a second of game time, no wait window, an empty store and no codes show that
            // neither check sent a request.
            game.Run(1);
            Assert.False(SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowWait"));
            Assert.Empty(game.Server.Store.All);
            Assert.Empty(game.Server.Store.Codes);
        }
    }
}
