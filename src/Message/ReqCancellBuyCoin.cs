/*
 * Carries a single required string orderId as field 1. The nested MsgID enum holds the message id
 * that routes it.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Cancel a recharge order.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqCancellBuyCoin")]
  public class ReqCancellBuyCoin : IExtensible
  {
    private string _orderId;
    /// <summary>
    /// DataFormat.Default writes the string as length-prefixed UTF-8, so an empty orderId goes out
    /// as a zero-length field.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"orderId", DataFormat = DataFormat.Default)]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 109202)]
      eMsgID = 109202
    }
  }
}
