/*
 * Carries only a new level number as a protobuf-net message. The field is required and written
 * even when 0.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The player's new level.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdateUserLevel")]
  public class ResUpdateUserLevel : IExtensible
  {
    private int _level;
    /// <summary>
    /// The level is a plain int. A negative level is accepted and encoded as a ten-byte varint.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100110)]
      eMsgID = 100110
    }
  }
}
