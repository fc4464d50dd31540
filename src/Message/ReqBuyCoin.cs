/*
 * Carries one coinId as required field 1 of a protobuf-net contract. The message id sits in the
 * nested MsgID enum, and any fields this contract does not know are kept in an extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Start a recharge order.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqBuyCoin")]
  public class ReqBuyCoin : IExtensible
  {
    private int _coinId;
    /// <summary>
    /// Required, so the value is written even when it is zero.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"coinId", DataFormat = DataFormat.TwosComplement)]
    public int coinId
    {
      get { return _coinId; }
      set { _coinId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 109201)]
      eMsgID = 109201
    }
  }
}
