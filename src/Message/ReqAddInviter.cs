/*
 * Builds a one-field protobuf-net request carrying a role id, with a nested enum that gives this
 * request's id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Name the player who invited me.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqAddInviter")]
  public class ReqAddInviter : IExtensible
  {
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

    /// <summary>
    /// This enum has only one member, holding id 106207.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106207)]
      eMsgID = 106207
    }
  }
}
