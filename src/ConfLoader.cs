using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Opens the config table archive (conf.zip in GameConfig.DataPath, where the shipped streaming
/// assets are copied) with the password given to init, hands out each table file as a stream,
/// and closes the archive on kill. A table missing from the archive, or no archive, gives null.
/// </summary>
public class ConfLoader : SingletonTemplate<ConfLoader>
{
    private ZipFile zip;

    public void init(string password)
    {
        string path = GameConfig.DataPath + "conf.zip";
        if (File.Exists(path))
        {
            zip = new ZipFile(path);
            zip.Password = password;
        }
    }

    public Stream getStreamByteName(string name)
    {
        ZipEntry entry = zip == null ? null : zip.GetEntry(name);
        if (entry == null)
        {
            return null;
        }
        MemoryStream ms = new MemoryStream();
        using (Stream s = zip.GetInputStream(entry))
        {
            s.CopyTo(ms);
        }
        ms.Position = 0;
        return ms;
    }

    public void kill()
    {
        if (zip != null)
        {
            zip.Close();
            zip = null;
        }
    }
}
