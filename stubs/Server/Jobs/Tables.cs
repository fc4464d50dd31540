// Stand-in for the game server's copy of the config tables: the shipped conf.zip read through the game's own beans.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Data.util;

namespace ServerStandIn
{
    public partial class GameServer
    {
        static readonly Dictionary<string, IList> s_Tables = new Dictionary<string, IList>();

        List<T> Table<T>() where T : new() { return Table<T>(mOwner.AssetsRoot); }

        /// <summary>All rows of a bean's table (T is the bean class, e.g. t_itemBean), read once; battle timers call it from their thread.</summary>
        internal static List<T> Table<T>(string assetsRoot) where T : new()
        {
            string key = Path.Combine(assetsRoot, typeof(T).Name);
            IList list;
            lock (s_Tables)
            {
                if (s_Tables.TryGetValue(key, out list)) { return (List<T>)list; }
                List<T> rows = new List<T>();
                using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(assetsRoot, "StreamingAssets", "conf.zip")))
                {
                    ZipArchiveEntry e = zip.GetEntry(typeof(T).Name + ".bytes");
                    if (e != null)
                    {
                        MemoryStream ms = new MemoryStream();
                        using (Stream z = e.Open()) { z.CopyTo(ms); }
                        ms.Position = 0;
                        DataInputStream dis = new DataInputStream(ms);
                        while (dis.Available() != 0)
                        {
                            T row = new T();
                            typeof(T).GetMethod("LoadData").Invoke(row, new object[] { dis });
                            rows.Add(row);
                        }
                    }
                }
                s_Tables[key] = rows;
                return rows;
            }
        }
    }
}
