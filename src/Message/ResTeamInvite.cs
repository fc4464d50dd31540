/*
 * Carries the inviting player as one nested TeamMemberInfo in a protobuf-net message. It adds no
 * data of its own besides preserved unknown fields.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A team invitation.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResTeamInvite")]
  public class ResTeamInvite : IExtensible
  {
    private TeamMemberInfo _inviter;
    /// <summary>
    /// Required nested message under field 1. The whole TeamMemberInfo, including its own required
    /// fields, is length-prefixed inside.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"inviter", DataFormat = DataFormat.Default)]
    public TeamMemberInfo inviter
    {
      get { return _inviter; }
      set { _inviter = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 115102)]
      eMsgID = 115102
    }
  }
}
