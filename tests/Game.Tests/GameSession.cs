using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using ServerStandIn;
using UnityEngine;
using Xunit;

[CollectionDefinition("engine")]
public class EngineCollection { }

/// <summary>
/// The game started in-process as the Player starts it, against the server stand-in on free loopback
/// ports, driven through the engine's UI driver. Tests of the "engine" collection use one at a time.
/// </summary>
public sealed class GameSession : IDisposable
{
    public readonly GameServerStandIn Server = new GameServerStandIn();
    public readonly List<string> Exceptions = new List<string>();
    readonly string persistent = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));

    public GameSession()
    {
        PlayerLoopDriver.Reset();
        string root = PlayerHost.FindRoot();
        Server.Start(0, 0, 0, Path.Combine(root, "assets"));
        Environment.SetEnvironmentVariable(GameConfig.AssetUrlVariable, "http://127.0.0.1:" + Server.AssetPort + "/");
        Application.logMessageReceived += (msg, stack, type) => { if (type == LogType.Exception) Exceptions.Add(msg + "\n" + stack); };
        PlayerHost.Start(root, persistent);
        RunUntil(() => UIDriver.Screen().Contains("btn_guestLogin"));
        // The login server's address is t_global 1003 in the shipped tables; here it is the in-process server.
        BeanFactory.getGlobalBean(1003).t_string_param = "http://127.0.0.1:" + Server.LoginPort;
        SingletonTemplate<HttpRequest>.Singleton.Destroy();
    }

    /// <summary>Runs frames for the given game seconds.</summary>
    public void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += PlayerHost.FrameTime)
        {
            PlayerLoopDriver.Tick(PlayerHost.FrameTime);
            Thread.Sleep(1);
        }
    }

    /// <summary>Runs frames until the condition holds; fails after ten real seconds.</summary>
    public void RunUntil(Func<bool> done, string what = null)
    {
        for (var sw = Stopwatch.StartNew(); !done(); Thread.Sleep(1))
        {
            if (sw.ElapsedMilliseconds > 10000)
                Assert.Fail("timed out waiting for " + (what ?? "the condition") + "\n" + UIDriver.Screen());
            PlayerLoopDriver.Tick(PlayerHost.FrameTime);
        }
    }

    public string Screen() { return UIDriver.Screen(); }

    public void Click(string path)
    {
        Assert.True(UIDriver.Click(path), "not found: " + path + "\n" + UIDriver.Screen());
        Run(0.1f);
    }

    public void Type(string path, string text)
    {
        Assert.True(UIDriver.Type(path, text), "not found: " + path + "\n" + UIDriver.Screen());
        Run(0.1f);
    }

    /// <summary>Clicks the button inside the one of a list's same-named cells (list = path of its content) that shows the text; paths can't tell such cells apart.</summary>
    public void ClickIn(string list, string text, string button)
    {
        Transform content = UIDriver.Find(list).transform;
        GameObject cell = null;
        for (int i = 0; i < content.childCount && cell == null; i++)
        {
            GameObject c = content.GetChild(i).gameObject;
            if (c.activeSelf && Array.Exists(c.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == text)) cell = c;
        }
        Assert.True(cell != null, "no cell shows " + text + "\n" + UIDriver.Screen());
        string name = cell.name;
        cell.name = "picked";
        Click(list + "/picked/" + button);
        cell.name = name;
    }

    /// <summary>Guest login, the recommended server, a new character named roleName (if the account has none), then the main screen.</summary>
    public void EnterMainScreen(string roleName = "tester")
    {
        Click("WindowLoginScreen/LoginBtnGroup/btn_guestLogin");
        RunUntil(() => UIDriver.Find("WindowLoginScreen/EnterGame/btn_enterGame") != null, "the enter-game panel");
        Click("WindowLoginScreen/EnterGame/btn_enterGame");
        var wm = SingletonTemplate<WindowManager>.Singleton;
        RunUntil(() => wm.isWindowOpen("WindowCreateCharacter") || wm.isWindowOpen("WindowMainScrene"), "the create-character window");
        if (wm.isWindowOpen("WindowCreateCharacter"))
        {
            Type("WindowCreateCharacter/input_name", roleName);
            Click("WindowCreateCharacter/btn_sure");
        }
        RunUntil(() => wm.isWindowOpen("WindowMainScrene") && wm.isWindowOpen("WindowPlayerMoneyData") && !wm.isWindowOpen("WindowLoading"), "the main screen");
        Run(0.2f);
    }

    /// <summary>Runs frames until the window is open and no loading window covers it.</summary>
    public void RunUntilShown(string window)
    {
        var wm = SingletonTemplate<WindowManager>.Singleton;
        RunUntil(() => wm.isWindowOpen(window) && !wm.isWindowOpen("WindowLoading"), window);
    }

    /// <summary>Points t_global addresses on the login server's port (8600 in the shipped tables) at the in-process server.</summary>
    public void UseServerUrls(params int[] globalIds)
    {
        foreach (int id in globalIds)
        {
            var bean = BeanFactory.getGlobalBean(id);
            bean.t_string_param = bean.t_string_param.Replace("127.0.0.1:8600", "127.0.0.1:" + Server.LoginPort);
        }
    }

    /// <summary>Quits and starts the game again on the same persistent folder (its saved LocalConfig), as a second run of the Player.</summary>
    public void Restart()
    {
        SingletonTemplate<WindowManager>.Singleton.closeAll();
        NetworkManager.Singleton.close();
        PlayerLoopDriver.Reset();
        ResetSingletons();
        Application.logMessageReceived += (msg, stack, type) => { if (type == LogType.Exception) Exceptions.Add(msg + "\n" + stack); };
        // A saved login is sent as soon as the login screen shows, so the address is set before the start.
        typeof(HttpRequest).GetField("httpUrl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(SingletonTemplate<HttpRequest>.Singleton, "http://127.0.0.1:" + Server.LoginPort);
        PlayerHost.Start(PlayerHost.FindRoot(), persistent);
        RunUntil(() => SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowLoginScreen"), "the login screen");
    }

    /// <summary>Drops every game singleton, as a new process would start without them.</summary>
    static void ResetSingletons()
    {
        foreach (Type t in typeof(GameManager).Assembly.GetTypes())
            for (Type b = t.BaseType; b != null; b = b.BaseType)
                if (b.IsGenericType && !b.ContainsGenericParameters && b.GetGenericTypeDefinition() == typeof(SingletonTemplate<>))
                    b.GetField("mSingleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public void Dispose()
    {
        SingletonTemplate<WindowManager>.Singleton.closeAll();
        NetworkManager.Singleton.close();
        Environment.SetEnvironmentVariable(GameConfig.AssetUrlVariable, null);
        PlayerLoopDriver.Reset();
        Server.Stop();
        ResetSingletons();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }
}
