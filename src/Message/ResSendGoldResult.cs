/*
 * Names the friend who was sent free gold by a required long role id at tag 1; protobuf-net
 * serializes it and keeps unknown tags in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Free gold was sent to a friend.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSendGoldResult")]
  public class ResSendGoldResult : IExtensible
  {
    /// <summary>
    /// Holds only the recipient; the amount is not part of this message.
    /// </summary>
    private long _toRoleId;
    [ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = DataFormat.TwosComplement)]
    public long toRoleId
    {
      get { return _toRoleId; }
      set { _toRoleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106107)]
      eMsgID = 106107
    }
  }
}
