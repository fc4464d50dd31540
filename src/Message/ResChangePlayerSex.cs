/*
 * Carries the player's new sex as a required int in field 1 of a protobuf-net contract.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The new sex.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResChangePlayerSex")]
  public class ResChangePlayerSex : IExtensible
  {
    /// <summary>
    /// The meaning of each number is not defined in this type. TwosComplement encodes it as a plain
    /// varint, and because it is required it is written even when 0.
    /// </summary>
    private int _sex;
    [ProtoMember(1, IsRequired = true, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    public int sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117104)]
      eMsgID = 117104
    }
  }
}
