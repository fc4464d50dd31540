/*
 * Builds the friend-add request as a protobuf-net contract: the target role id and a required
 * description string, plus a nested enum carrying this request's id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Ask a player to be friends.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqAddFriend")]
  public class ReqAddFriend : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// description is required, so an empty string is still written as a zero-length field.
    /// </summary>
    private string _description;
    [ProtoMember(2, IsRequired = true, Name = @"description", DataFormat = DataFormat.Default)]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// This single-member enum holds id 106201, which is distinct from the ids of the sibling
    /// request types.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106201)]
      eMsgID = 106201
    }
  }
}
