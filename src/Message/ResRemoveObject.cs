/*
 * Names the map object to remove by one required long id at tag 1, serialized by protobuf-net with
 * unknown tags kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A map object is removed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResRemoveObject")]
  public class ResRemoveObject : IExtensible
  {
    /// <summary>
    /// The body encodes the same way as ResRemoveItem's; only the message id differs.
    /// </summary>
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102117)]
      eMsgID = 102117
    }
  }
}
