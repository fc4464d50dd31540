using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartTests
{
    [Fact]
    public void StartGoesFromGameManagerToTheLoginScreen()
    {
        PlayerLoopDriver.Reset();
        string root = PlayerHost.FindRoot(), persistent = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        var exceptions = new List<string>();
        Application.logMessageReceived += (msg, stack, type) => { if (type == LogType.Exception) exceptions.Add(msg); };

        // The asset server: serves assets/StreamingAssets under any first path segment (StreamingAssets_PC/...).
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
        port.Stop();
        var asked = new List<string>();
        var http = new HttpListener();
        http.Prefixes.Add(url);
        http.Start();
        Task.Run(() =>
        {
            while (http.IsListening)
            {
                HttpListenerContext c;
                try { c = http.GetContext(); } catch (Exception) { return; }
                string rel = c.Request.Url.AbsolutePath.TrimStart('/'), file = Path.Combine(root, "assets", "StreamingAssets", rel.Substring(rel.IndexOf('/') + 1));
                lock (asked) asked.Add(rel);
                c.Response.StatusCode = File.Exists(file) ? 200 : 404;
                if (File.Exists(file)) c.Response.OutputStream.Write(File.ReadAllBytes(file));
                c.Response.Close();
            }
        });
        Environment.SetEnvironmentVariable(GameConfig.AssetUrlVariable, url);
        try
        {
            PlayerHost.Start(root, persistent);
            string screen = "";
            for (var sw = Stopwatch.StartNew(); !screen.Contains("btn_guestLogin") && sw.ElapsedMilliseconds < 20000; Thread.Sleep(2))
            {
                PlayerHost.Run(0.1f, false);
                screen = UIDriver.Screen();
            }
            Assert.Contains("WindowLoginScreen", screen);
            Assert.Contains("btn_guestLogin [Button]", screen);
            Assert.Contains("btn_IdLogin [Button]", screen);
            Assert.Contains("btn_WechatLogin [Button]", screen);
            Assert.Contains("StreamingAssets_PC/version.txt", asked);
            Assert.Empty(exceptions);
        }
        finally
        {
            // Closing the windows drops their listeners (the login screen's connect handlers) before other tests run.
            SingletonTemplate<WindowManager>.Singleton.closeAll();
            Environment.SetEnvironmentVariable(GameConfig.AssetUrlVariable, null);
            http.Stop();
            PlayerLoopDriver.Reset();
        }
    }
}
