/*
 * Wraps one PlayerForFriendInfo for the requesting player in required field 1 of a protobuf-net
 * contract.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A new friend request.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResFriendAddData")]
  public class ResFriendAddData : IExtensible
  {
    /// <summary>
    /// Encoded as a nested message in field 1, so its inner layout comes from the
    /// PlayerForFriendInfo contract.
    /// </summary>
    private PlayerForFriendInfo _addData;
    [ProtoMember(1, IsRequired = true, Name = @"addData", DataFormat = DataFormat.Default)]
    public PlayerForFriendInfo addData
    {
      get { return _addData; }
      set { _addData = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106106)]
      eMsgID = 106106
    }
  }
}
