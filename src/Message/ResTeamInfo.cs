/*
 * Wraps a repeated list of TeamMemberInfo entries as a protobuf-net message. It has no other
 * fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The team's members.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResTeamInfo")]
  public class ResTeamInfo : IExtensible
  {
    /// <summary>
    /// Created once and exposed without a setter, so protobuf-net appends decoded entries into this
    /// list. With no members, nothing is written and the list reads back empty, never null.
    /// </summary>
    private readonly List<TeamMemberInfo> _members = new List<TeamMemberInfo>();
    [ProtoMember(1, Name = @"members", DataFormat = DataFormat.Default)]
    public List<TeamMemberInfo> members
    {
      get { return _members; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 115101)]
      eMsgID = 115101
    }
  }
}
