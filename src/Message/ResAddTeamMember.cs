/*
 * Announces one joining member as a required TeamMemberInfo embedded message under tag 1; the
 * member's details live entirely in that nested type.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A member joined.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResAddTeamMember")]
  public class ResAddTeamMember : IExtensible
  {
    private TeamMemberInfo _member;
    [ProtoMember(1, IsRequired = true, Name = @"member", DataFormat = DataFormat.Default)]
    public TeamMemberInfo member
    {
      get { return _member; }
      set { _member = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// eMsgID is the only member of MsgID and carries the number tied to this message type.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 115103)]
      eMsgID = 115103
    }
  }
}
