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
        readonly Dictionary<Type, IList> mTables = new Dictionary<Type, IList>();

        /// <summary>All rows of a bean's table (T is the bean class, e.g. t_itemBean), read once.</summary>
        List<T> Table<T>() where T : new()
        {
            IList list;
            if (mTables.TryGetValue(typeof(T), out list)) { return (List<T>)list; }
            List<T> rows = new List<T>();
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(mOwner.AssetsRoot, "StreamingAssets", "conf.zip")))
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
            mTables[typeof(T)] = rows;
            return rows;
        }
    }
}
