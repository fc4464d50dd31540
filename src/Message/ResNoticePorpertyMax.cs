/*
 * Carries one required integer type at tag 1 telling which property reached its maximum,
 * serialized by protobuf-net with unknown tags kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A property of the local player reached its maximum.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResNoticePorpertyMax")]
  public class ResNoticePorpertyMax : IExtensible
  {
    /// <summary>
    /// As a TwosComplement varint, a negative value costs ten bytes while small positive ones take
    /// one or two.
    /// </summary>
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102126)]
      eMsgID = 102126
    }
  }
}
