/*
 * Chat channels mapped for protobuf with values 1 to 6, where each implicit C# value matches its
 * ProtoEnum Value.
 */
using ProtoBuf;

namespace Message
{
    /// <summary>
    /// No member has 0, so a default ChatType holds no named channel.
    /// </summary>
    [ProtoContract(Name="ChatType")]
    public enum ChatType
    {
        [ProtoEnum(Name="WORLD", Value=1)]
        WORLD=1,
        [ProtoEnum(Name="GUILD", Value=2)]
        GUILD,
        [ProtoEnum(Name="TEAM", Value=3)]
        TEAM,
        [ProtoEnum(Name="GROUP", Value=4)]
        GROUP,
        [ProtoEnum(Name="PRIVATE", Value=5)]
        PRIVATE,
        [ProtoEnum(Name="SysTem", Value=6)]
        SysTem
    }
}
