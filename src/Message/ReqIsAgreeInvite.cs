/*
 * Carries the invite's long id as field 1 and a required bool answer as field 2. The nested MsgID
 * enum holds the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Accept or decline a team invitation.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqIsAgreeInvite")]
  public class ReqIsAgreeInvite : IExtensible
  {
    private long _inviteId;
    [ProtoMember(1, IsRequired = true, Name = @"inviteId", DataFormat = DataFormat.TwosComplement)]
    public long inviteId
    {
      get { return _inviteId; }
      set { _inviteId = value; }
    }
    private bool _agree;
    /// <summary>
    /// Required, so false (a refusal) is written as 0 instead of being left off the wire.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"agree", DataFormat = DataFormat.Default)]
    public bool agree
    {
      get { return _agree; }
      set { _agree = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 115203)]
      eMsgID = 115203
    }
  }
}
