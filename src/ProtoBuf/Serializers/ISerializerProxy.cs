/*
 * An internal contract that exposes one read-only IProtoSerializer through Serializer.
 */
namespace ProtoBuf.Serializers
{
    internal interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
