/*
 * Begin and End method pairs hand out and take back streams for appending and querying, and
 * GetLength reports a length.
 */
using System.IO;

namespace ProtoBuf
{
    public interface IExtension
    {
        System.IO.Stream BeginAppend();
        void EndAppend(System.IO.Stream stream, bool commit);
        System.IO.Stream BeginQuery();
        void EndQuery(System.IO.Stream stream);
        int GetLength();
    }
}
