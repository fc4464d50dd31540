/*
 * Pairs a role id with an integer speed in a protobuf-net message. Both fields are required and
 * written even when zero.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role's speed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSynRoleSpeed")]
  public class ResSynRoleSpeed : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _speed;
    /// <summary>
    /// Speed is a whole number with no unit stated here. A negative value is accepted and encoded
    /// as a ten-byte varint.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102111)]
      eMsgID = 102111
    }
  }
}
