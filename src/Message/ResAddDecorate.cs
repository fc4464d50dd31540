/*
 * Announces one gained decoration: an int type choosing its kind and a required DecorateInfo
 * message with its details.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A skin, wing or decoration was gained; type is a DecorateType value (0 skin, 1 wing, 2 decoration).
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResAddDecorate")]
  public class ResAddDecorate : IExtensible
  {
    /// <summary>
    /// type is a plain int on the wire, not an enum, so values outside 0 to 2 decode without error
    /// and nothing in this class rejects them.
    /// </summary>
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private DecorateInfo _decorate;
    [ProtoMember(2, IsRequired = true, Name = @"decorate", DataFormat = DataFormat.Default)]
    public DecorateInfo decorate
    {
      get { return _decorate; }
      set { _decorate = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100108)]
      eMsgID = 100108
    }
  }
}
