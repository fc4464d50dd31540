// Stand-in for the Unity player: sets the application paths, creates the first scene's GameManager object
// and runs frames in real time, reading typed commands between frames.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

public static class PlayerHost
{
    /// <summary>
    /// Each frame advances game time by this fixed step, so N seconds is about N×60 ticks. The
    /// Unity player instead measures each frame's real duration.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    /// <summary>Finds the checkout's root (the folder holding assets/) from the current or the program's folder.</summary>
    public static string FindRoot()
    {
        foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "assets", "StreamingAssets"))) return d.FullName;
        throw new DirectoryNotFoundException("assets/StreamingAssets not found above " + Directory.GetCurrentDirectory());
    }

    /// <summary>Sets the paths as the player would and loads the first scene: one object carrying GameManager.</summary>
    public static GameManager Start(string root, string persistentPath)
    {
        // In Unity these paths are read-only and set by the platform. Here they are assigned from
        // the checkout root and GAME_PERSISTENT_PATH.
        Application.dataPath = Path.Combine(root, "assets");
        Application.streamingAssetsPath = Path.Combine(root, "assets", "StreamingAssets");
        Application.persistentDataPath = persistentPath;
        Application.temporaryCachePath = Path.Combine(persistentPath, "cache");
        Directory.CreateDirectory(Application.temporaryCachePath);
        return new GameObject("GameManager").AddComponent<GameManager>();
    }

    /// <summary>Runs frames for the given seconds of game time, sleeping to real time when realTime is set.</summary>
    public static void Run(float seconds, bool realTime)
    {
        var clock = Stopwatch.StartNew();
        for (float t = 0; t < seconds && !Application.isQuitRequested; t += FrameTime)
        {
            PlayerLoopDriver.Tick(FrameTime);
            if (realTime)
            {
                int ahead = (int)((t + FrameTime) * 1000 - clock.ElapsedMilliseconds);
                if (ahead > 0) Thread.Sleep(ahead);
            }
        }
    }

    /// <summary>Carries out one typed command; false for quit.</summary>
    public static bool Command(string line, TextWriter output)
    {
        string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0 || parts[0].StartsWith("#")) return true;
        string arg = line.Trim().Length > parts[0].Length ? line.Trim().Substring(parts[0].Length).Trim() : "";
        switch (parts[0])
        {
            case "screen": output.WriteLine(UIDriver.Screen()); break;
            case "click": if (!UIDriver.Click(arg)) output.WriteLine("not found: " + arg); break;
            case "type":
                if (parts.Length < 2) { output.WriteLine("usage: type PATH TEXT"); break; }
                if (!UIDriver.Type(parts[1], parts.Length > 2 ? parts[2] : "")) output.WriteLine("not found: " + parts[1]);
                break;
            case "slide":
                if (parts.Length < 3) { output.WriteLine("usage: slide PATH VALUE"); break; }
                if (!UIDriver.Slide(parts[1], float.Parse(parts[2], CultureInfo.InvariantCulture))) output.WriteLine("not found: " + parts[1]);
                break;
            case "wait": Run(float.Parse(arg, CultureInfo.InvariantCulture), true); break;
            case "key": UIDriver.Key(arg); break;
            case "stick":
                UIDriver.Stick(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
                break;
            case "quit": return false;
            default: output.WriteLine("commands: screen, click PATH, type PATH TEXT, slide PATH VALUE, wait SECONDS, key NAME, stick X Y, quit"); break;
        }
        return true;
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        string root = PlayerHost.FindRoot();
        string persistent = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH") ?? Path.Combine(root, "persistent");
        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();

        PlayerHost.Start(root, persistent);
        bool running = true;
        while (running && !Application.isQuitRequested)
        {
            PlayerHost.Run(PlayerHost.FrameTime, true);
            while (running && commands.TryTake(out string line)) running = PlayerHost.Command(line, Console.Out);
            if (commands.IsCompleted) running = false;
        }
        PlayerLoopDriver.Quit();
        return 0;
    }
}
