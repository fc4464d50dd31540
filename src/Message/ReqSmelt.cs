/*
 * Asks to smelt one item identified by a single int id, which is always written as varint field 1;
 * the MsgID enum supplies the message number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Smelts (levels up) an owned bubble.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqSmelt")]
  public class ReqSmelt : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that this class does not declare, created only when asked
    /// for with createIfMissing.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 118201)]
      eMsgID = 118201
    }
  }
}
