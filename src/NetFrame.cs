using System.IO;

/// <summary>
/// The game server's wire framing, used both ways: a 4-byte big-endian length of the rest, a 4-byte
/// big-endian message id, then the protobuf bytes of the message.
/// </summary>
public static class NetFrame
{
    public static byte[] Encode(int msgId, byte[] content)
    {
        int n = content == null ? 0 : content.Length;
        byte[] frame = new byte[8 + n];
        writeInt(frame, 0, 4 + n);
        writeInt(frame, 4, msgId);
        if (n > 0)
        {
            content.CopyTo(frame, 8);
        }
        return frame;
    }

    /// <summary>
    /// Reads one whole frame; null when the stream ends cleanly before a frame starts.
    /// </summary>
    public static RMessage Read(Stream stream)
    {
        byte[] head = new byte[4];
        if (!readFully(stream, head, true))
        {
            return null;
        }
        byte[] rest = new byte[readInt(head, 0)];
        readFully(stream, rest, false);
        byte[] content = new byte[rest.Length - 4];
        System.Array.Copy(rest, 4, content, 0, content.Length);
        return new RMessage(readInt(rest, 0), content);
    }

    private static bool readFully(Stream stream, byte[] buf, bool mayEnd)
    {
        for (int got = 0; got < buf.Length;)
        {
            int n = stream.Read(buf, got, buf.Length - got);
            if (n <= 0)
            {
                if (mayEnd && got == 0)
                {
                    return false;
                }
                throw new EndOfStreamException();
            }
            got += n;
        }
        return true;
    }

    private static void writeInt(byte[] buf, int at, int v)
    {
        buf[at] = (byte)(v >> 24);
        buf[at + 1] = (byte)(v >> 16);
        buf[at + 2] = (byte)(v >> 8);
        buf[at + 3] = (byte)v;
    }

    private static int readInt(byte[] buf, int at)
    {
        return buf[at] << 24 | buf[at + 1] << 16 | buf[at + 2] << 8 | buf[at + 3];
    }
}
