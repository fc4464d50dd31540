/*
 * Describes an effect as a protobuf-net contract: a long id, a resource id and a Vec3 position,
 * all required. Unknown fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A fixed effect appears at pos.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResCreateEffect")]
  public class ResCreateEffect : IExtensible
  {
    /// <summary>
    /// A long with TwosComplement encoding, so ids beyond the int range travel unchanged as a
    /// 64-bit varint.
    /// </summary>
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _resourceId;
    [ProtoMember(2, IsRequired = true, Name = @"resourceId", DataFormat = DataFormat.TwosComplement)]
    public int resourceId
    {
      get { return _resourceId; }
      set { _resourceId = value; }
    }
    /// <summary>
    /// Field 3. The layout of the position itself comes from the Vec3 contract, not from this type.
    /// </summary>
    private Vec3 _pos;
    [ProtoMember(3, IsRequired = true, Name = @"pos", DataFormat = DataFormat.Default)]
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
      [ProtoEnum(Name = @"eMsgID", Value = 102116)]
      eMsgID = 102116
    }
  }
}
