/*
 * Gzip-compresses a byte array and expands gzip data back, entirely in memory through SharpZipLib
 * streams.
 */
using System.IO;

using ICSharpCode.SharpZipLib.GZip;

public class GZip
{
    public static byte[] zip(byte[] data)
    {
        MemoryStream msCompress = new MemoryStream();
        GZipOutputStream gzipOut = new GZipOutputStream(msCompress);
        gzipOut.Write(data, 0, data.Length);
        // Close flushes the gzip trailer before ToArray; MemoryStream.ToArray still works once the
        // stream is closed.
        gzipOut.Close();
        byte[] d = msCompress.ToArray();
        return d;
    }

    public static byte[] unzip(byte[] press)
    {
        GZipInputStream gzipIn = new GZipInputStream(new MemoryStream(press));
        MemoryStream ms = new MemoryStream();
        int val = 0;
        byte[] d = new byte[0x1000];
        // Copies in 4096-byte chunks until Read returns 0.
        while ((val = gzipIn.Read(d, 0, d.Length)) != 0)
        {
            ms.Write(d, 0, val);
        }
        byte[] data = ms.ToArray();
        return data;
    }
}
