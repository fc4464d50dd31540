/*
 * Protobuf data formats, from Default at 0 to Group at 4.
 */
namespace ProtoBuf
{
    public enum DataFormat
    {
        Default,
        ZigZag,
        TwosComplement,
        FixedSize,
        Group
    }
}
