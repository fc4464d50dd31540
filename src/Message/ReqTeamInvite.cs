/*
 * Names the invited player by a long roleId, field 1, always written as a two's-complement varint;
 * MsgID gives the message number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Invite a player to my team.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqTeamInvite")]
  public class ReqTeamInvite : IExtensible
  {
    /// <summary>
    /// A roleId of 0 is still put on the wire because the field is required, so the receiver sees
    /// an explicit zero.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 115202)]
      eMsgID = 115202
    }
  }
}
