/*
 * Server tip kinds mapped for protobuf with values 1 to 6, where each C# value equals its
 * ProtoEnum Value.
 */
using ProtoBuf;

namespace Message
{
    /// <summary>
    /// No member has 0, so default(ServiceTipType) matches no named tip kind.
    /// </summary>
    [ProtoContract(Name="ServiceTipType")]
    public enum ServiceTipType
    {
        [ProtoEnum(Name="NORMAL", Value=1)]
        NORMAL=1,
        [ProtoEnum(Name="WARN", Value=2)]
        WARN,
        [ProtoEnum(Name="ERR", Value=3)]
        ERR,
        [ProtoEnum(Name="RUNHORSE", Value=4)]
        RUNHORSE,
        [ProtoEnum(Name="UP", Value=5)]
        UP,
        [ProtoEnum(Name="POPWINDOW", Value=6)]
        POPWINDOW
    }
}
