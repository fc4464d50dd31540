/*
 * Carries a required target roleId and a required sendType, followed by two optional ints, mallId
 * and currencyType. The nested MsgID enum holds the message id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Send a bought gift (sendType 0) or free gold (sendType 1) to a friend.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqSendGift")]
  public class ReqSendGift : IExtensible
  {
    private long _toRoleId;
    [ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = DataFormat.TwosComplement)]
    public long toRoleId
    {
      get { return _toRoleId; }
      set { _toRoleId = value; }
    }
    private int _sendType;
    /// <summary>
    /// Required, so sendType 0 (a bought gift) is still written.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"sendType", DataFormat = DataFormat.TwosComplement)]
    public int sendType
    {
      get { return _sendType; }
      set { _sendType = value; }
    }
    private int _mallId = default(int);
    /// <summary>
    /// Optional with a default of 0. protobuf-net skips the field when it is 0 and reads 0 when it
    /// is absent, so an unset mallId and an explicit 0 look the same to the receiver.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"mallId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int mallId
    {
      get { return _mallId; }
      set { _mallId = value; }
    }
    private int _currencyType = default(int);
    /// <summary>
    /// Follows the same rule as mallId: a currencyType of 0 is never written and reads back as 0.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"currencyType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int currencyType
    {
      get { return _currencyType; }
      set { _currencyType = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106208)]
      eMsgID = 106208
    }
  }
}
