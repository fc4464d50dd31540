/*
 * Describes a laid bubble as a protobuf-net contract: a long id, an item id, a Vec3 position, a
 * power value and an optional decoration id. Fields 1 to 4 are required and always written.
 * Unknown fields are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A bubble was laid.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResCreatePop")]
  public class ResCreatePop : IExtensible
  {
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemId;
    [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private Vec3 _vec;
    [ProtoMember(3, IsRequired = true, Name = @"vec", DataFormat = DataFormat.Default)]
    public Vec3 vec
    {
      get { return _vec; }
      set { _vec = value; }
    }
    /// <summary>
    /// Required, so even a power of 0 is written on the wire.
    /// </summary>
    private int _power;
    [ProtoMember(4, IsRequired = true, Name = @"power", DataFormat = DataFormat.TwosComplement)]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// Optional with a default of 0. A value of 0 is not written, and a missing field 5 reads back
    /// as 0, so a sent 0 cannot be told apart from no decoration id being sent.
    /// </summary>
    private int _decorateId = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"decorateId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int decorateId
    {
      get { return _decorateId; }
      set { _decorateId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102103)]
      eMsgID = 102103
    }
  }
}
