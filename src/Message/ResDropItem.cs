/*
 * Describes a dropped item as a protobuf-net contract: a long id, an item id and two Vec3 values,
 * point and pos, all required. Unknown wire fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// An item drops from point to pos.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResDropItem")]
  public class ResDropItem : IExtensible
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
    /// <summary>
    /// point is field 3 and pos is field 4. Both have the Vec3 type, so a mismatched field number
    /// on either side would swap them without any decoding error.
    /// </summary>
    private Vec3 _point;
    [ProtoMember(3, IsRequired = true, Name = @"point", DataFormat = DataFormat.Default)]
    public Vec3 point
    {
      get { return _point; }
      set { _point = value; }
    }
    private Vec3 _pos;
    [ProtoMember(4, IsRequired = true, Name = @"pos", DataFormat = DataFormat.Default)]
    public Vec3 pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102120)]
      eMsgID = 102120
    }
  }
}
