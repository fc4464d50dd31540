/*
 * Carries the rune bag as a repeated RuneInfo list at tag 1 for protobuf-net, with unknown tags
 * kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The rune bag, sent at login.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResRuneBagInfo")]
  public class ResRuneBagInfo : IExtensible
  {
    /// <summary>
    /// Never null; an empty bag writes no bytes for tag 1, and reading appends each rune in wire
    /// order.
    /// </summary>
    private readonly List<RuneInfo> _runes = new List<RuneInfo>();
    [ProtoMember(1, Name = @"runes", DataFormat = DataFormat.Default)]
    public List<RuneInfo> runes
    {
      get { return _runes; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 110101)]
      eMsgID = 110101
    }
  }
}
