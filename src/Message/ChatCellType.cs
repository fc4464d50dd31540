/*
 * Chat cell kinds mapped for protobuf, where each ProtoEnum Value equals its C# value, running
 * from 1 to 3.
 */
using ProtoBuf;

namespace Message
{
    [ProtoContract(Name="ChatCellType")]
    public enum ChatCellType
    {
        [ProtoEnum(Name="SYSTEM", Value=1)]
        SYSTEM=1,
        [ProtoEnum(Name="WORD", Value=2)]
        WORD,
        [ProtoEnum(Name="VOICE", Value=3)]
        VOICE
    }
}
