/*
 * GetExtensionObject takes a createIfMissing flag and returns an IExtension.
 */
namespace ProtoBuf
{
    public interface IExtensible
    {
        IExtension GetExtensionObject(bool createIfMissing);
    }
}
