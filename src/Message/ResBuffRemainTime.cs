/*
 * Carries the buff timers as a protobuf-net contract with one repeated field of BuffRemainTime
 * entries. Any wire fields the contract does not know are kept in the extension object, so they
 * survive when the message is written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Remaining time of the double-experience and double-gold buffs.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBuffRemainTime")]
  public class ResBuffRemainTime : IExtensible
  {
    /// <summary>
    /// Readonly and never null: deserialization appends into this list in place, so a message with
    /// no entries yields an empty list.
    /// </summary>
    private readonly List<BuffRemainTime> _buff = new List<BuffRemainTime>();
    [ProtoMember(1, Name = @"buff", DataFormat = DataFormat.Default)]
    public List<BuffRemainTime> buff
    {
      get { return _buff; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100109)]
      eMsgID = 100109
    }
  }
}
