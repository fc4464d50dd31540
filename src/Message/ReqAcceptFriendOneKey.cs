/*
 * Builds the reply to a friend request as a protobuf-net contract of a role id and a required
 * accept flag, with a nested single-member enum that holds this request's numeric id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Accept or decline a friend request.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqAcceptFriendOneKey")]
  public class ReqAcceptFriendOneKey : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// isAccept is required, so a decline (false) is written explicitly rather than omitted.
    /// </summary>
    private bool _isAccept;
    [ProtoMember(2, IsRequired = true, Name = @"isAccept", DataFormat = DataFormat.Default)]
    public bool isAccept
    {
      get { return _isAccept; }
      set { _isAccept = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The enum's one member carries 106205 as this type's id, which differs from the ids of the
    /// other request types in the namespace.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106205)]
      eMsgID = 106205
    }
  }
}
