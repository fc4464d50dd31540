/*
 * Builds an outgoing message from an id plus either raw bytes or a protobuf object. The object's
 * required properties are checked and filled before it is serialized into Content.
 */
using System.IO;
using ProtoBuf;

public class SMessage
{
    public int MsgId { get; private set; }
    public byte[] Content { get; private set; }

    public SMessage(int msgId, byte[] data)
    {
        this.MsgId = msgId;
        this.Content = data;
    }

    public SMessage(int msgId, IExtensible proto)
    {
        proto.checkRequiredProperty();

        MemoryStream stream = new MemoryStream();

        Serializer.Serialize(stream, proto);
        this.MsgId = msgId;
        this.Content = stream.ToArray();
    }
}
