using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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

    public void Dispose()
    {
        SingletonTemplate<WindowManager>.Singleton.closeAll();
        NetworkManager.Singleton.close();
        Environment.SetEnvironmentVariable(GameConfig.AssetUrlVariable, null);
        PlayerLoopDriver.Reset();
        Server.Stop();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }
}
