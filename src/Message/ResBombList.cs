/*
 * Sends the owned bubbles as a repeated MsgBombInfo field under tag 1, one embedded message per
 * entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The player's bubbles, sent at login.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBombList")]
  public class ResBombList : IExtensible
  {
    /// <summary>
    /// Always non-null since it is readonly and built with the object; an empty list writes nothing
    /// and decoding appends in wire order.
    /// </summary>
    private readonly List<MsgBombInfo> _bombs = new List<MsgBombInfo>();
    [ProtoMember(1, Name = @"bombs", DataFormat = DataFormat.Default)]
    public List<MsgBombInfo> bombs
    {
      get { return _bombs; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 118101)]
      eMsgID = 118101
    }
  }
}
