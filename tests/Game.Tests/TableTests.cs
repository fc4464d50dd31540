/*
 * Loads configuration tables from a zip archive in a fresh temporary persistent-data folder, which
 * the constructor creates and Dispose deletes after killing the ConfLoader singleton. One test
 * copies the shipped archive and compares each table's row count with its tab-separated source;
 * the other writes a hand-built archive to check duplicate ids. ConfLoader.init runs after the
 * archive is in place and before any table loads.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Data.Containers;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class TableTests : IDisposable
{
    public TableTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        GameConfig.initialize();
    }

    public void Dispose()
    {
        SingletonTemplate<ConfLoader>.Singleton.kill();
        Directory.Delete(Application.persistentDataPath, true);
    }

    [Fact]
    public void ShippedTablesLoadEveryRowAndServeLookups()
    {
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "assets"))) root = Path.GetDirectoryName(root);
        File.Copy(Path.Combine(root, "assets/StreamingAssets/conf.zip"), GameConfig.DataPath + "conf.zip");
        SingletonTemplate<ConfLoader>.Singleton.init("CONF_PASSWORD_PLACEHOLDER");
        BeanFactory.loadAll();

        Assert.Equal("http://127.0.0.1:8600", BeanFactory.getGlobalBean(1003).t_string_param);
        foreach (string tsv in Directory.GetFiles(Path.Combine(root, "assets/tables"), "*.tsv"))
        {
            // Maps a source file to its GameDataManager field by reflection, e.g.
            // t_ChallengeBean.tsv to the t_ChallengeContainer field.
            string name = Path.GetFileNameWithoutExtension(tsv).Replace("Bean", "Container");
            object container = typeof(GameDataManager).GetField(name).GetValue(GameDataManager.Instance);
            // Skips the header and blank lines, so a header plus 12 filled lines expects 12 items
            // from getList.
            int rows = File.ReadAllLines(tsv).Skip(1).Count(l => l.Trim().Length > 0);
            Assert.True(rows == ((ICollection)container.GetType().GetMethod("getList").Invoke(container, null)).Count, name);
        }
    }

    [Fact]
    public void DuplicateIdEndsTheLoadKeepingEarlierRows()
    {
        var rows = new MemoryStream();
        // Integers are written as 4 big-endian bytes and strings with a 2-byte big-endian length
        // first, so Utf("first") writes 0, 5, then five bytes.
        void Int(int v) => rows.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
        void Utf(string s) { byte[] b = Encoding.UTF8.GetBytes(s); rows.WriteByte((byte)(b.Length >> 8)); rows.WriteByte((byte)b.Length); rows.Write(b); }
        foreach (var (id, name) in new[] { (1, "first"), (2, "second"), (1, "again"), (3, "after") })
        {
            // Each row is an id, a name, then empty strings and one zero integer for the other
            // fields; the third row repeats id 1.
            Int(id); Utf(name); Utf(""); Int(0); Utf(""); Utf(""); Utf(""); Utf("");
        }
        using (ZipArchive zip = ZipFile.Open(GameConfig.DataPath + "conf.zip", ZipArchiveMode.Create))
        using (Stream s = zip.CreateEntry("t_ChallengeBean.bytes").Open())
            s.Write(rows.ToArray());
        SingletonTemplate<ConfLoader>.Singleton.init("CONF_PASSWORD_PLACEHOLDER");

        var table = new t_ChallengeContainer();
        table.loadDataFromBin();

        // Loading stops at the repeated id: ids 1 and 2 remain, row 3 is never read, and id 1
        // keeps its first name.
        Assert.Equal(new[] { 1, 2 }, table.getMap().Keys.OrderBy(k => k));
        Assert.Equal("first", table.getMap()[1].t_name);
    }
}
