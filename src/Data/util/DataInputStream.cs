global using DataInputStream = Data.util.DataInputStream;
using System.IO;
using System.Text;

namespace Data.util
{
    /// <summary>
    /// Reads what Java's DataOutputStream writes: big-endian ints and strings as a 2-byte
    /// big-endian length followed by that many UTF-8 bytes.
    /// </summary>
    public class DataInputStream
    {
        private Stream stream;

        public DataInputStream(Stream stream)
        {
            this.stream = stream;
        }

        public int Available()
        {
            return (int)(stream.Length - stream.Position);
        }

        public int ReadInt()
        {
            byte[] b = readFully(4);
            return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
        }

        public string ReadUTF()
        {
            byte[] b = readFully(2);
            return Encoding.UTF8.GetString(readFully((b[0] << 8) | b[1]));
        }

        public void Close()
        {
            stream.Close();
        }

        private byte[] readFully(int count)
        {
            byte[] b = new byte[count];
            stream.ReadExactly(b, 0, count);
            return b;
        }
    }
}
