/*
 * Asks to use items from one bag grid: id names the grid as a long and count the amount as an int,
 * both required varints.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Use count items of bag grid id.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqUseItem")]
  public class ReqUseItem : IExtensible
  {
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// count is signed and written as a plain varint, so a value like -1 would cost ten bytes and
    /// reaches the receiver unchanged.
    /// </summary>
    private int _count;
    [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 105201)]
      eMsgID = 105201
    }
  }
}
