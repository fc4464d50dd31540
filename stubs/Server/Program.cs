// Stand-in for the game's servers, as a console program: dotnet run --project stubs/Server -- [options]
using System;
using System.IO;
using System.Threading;

namespace ServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int login = 8600, asset = 8601, game = 8602;
            string assets = null, code = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--login-port": login = int.Parse(args[i + 1]); break;
                    case "--asset-port": asset = int.Parse(args[i + 1]); break;
                    case "--game-port": game = int.Parse(args[i + 1]); break;
                    case "--assets": assets = args[i + 1]; break;
                    case "--phone-code": code = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: Server [--login-port 8600] [--asset-port 8601] [--game-port 8602] [--assets PATH] [--phone-code 123456]");
                        return 2;
                }
            }
            GameServerStandIn server = new GameServerStandIn();
            if (code != null) { server.PhoneCode = code; }
            server.Start(login, asset, game, assets ?? FindAssets());
            GameServerStandIn.Log("login server http://127.0.0.1:" + server.LoginPort + "/LoginServer/, asset server http://127.0.0.1:" + server.AssetPort
                + "/ (" + server.AssetsRoot + "), game server 127.0.0.1:" + server.GamePort + "; phone code " + server.PhoneCode + "; Ctrl+C stops");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }

        /// <summary>The repository's assets/ folder: above the current directory or above the program.</summary>
        static string FindAssets()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    if (Directory.Exists(Path.Combine(d.FullName, "assets", "StreamingAssets")))
                    {
                        return Path.Combine(d.FullName, "assets");
                    }
                }
            }
            return "assets";
        }
    }
}
