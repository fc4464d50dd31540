/*
 * Names the departed role and the leader in two required long fields of a protobuf-net contract.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A member left; a leaderId other than 0 is the new leader.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResDeleteTeamMember")]
  public class ResDeleteTeamMember : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Required, so a 0 is still sent explicitly rather than left off the wire, which lets the
    /// receiver act on the 0 case. TwosComplement encodes it as a 64-bit varint.
    /// </summary>
    private long _leaderId;
    [ProtoMember(2, IsRequired = true, Name = @"leaderId", DataFormat = DataFormat.TwosComplement)]
    public long leaderId
    {
      get { return _leaderId; }
      set { _leaderId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 115104)]
      eMsgID = 115104
    }
  }
}
