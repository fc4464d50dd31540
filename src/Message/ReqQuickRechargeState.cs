/*
 * Carries two required order strings and a required success flag as fields 1 to 3. The nested
 * MsgID enum holds the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The payment SDK's result for an order.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqQuickRechargeState")]
  public class ReqQuickRechargeState : IExtensible
  {
    private string _orderId;
    [ProtoMember(1, IsRequired = true, Name = @"orderId", DataFormat = DataFormat.Default)]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private string _cpOrderId;
    /// <summary>
    /// A second order id, kept separate from orderId. Both are always sent, each as length-prefixed
    /// UTF-8, and empty strings are written as zero-length fields.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"cpOrderId", DataFormat = DataFormat.Default)]
    public string cpOrderId
    {
      get { return _cpOrderId; }
      set { _cpOrderId = value; }
    }
    private bool _isSuc;
    /// <summary>
    /// Required, so a failed result (false) is written as 0 instead of being dropped.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"isSuc", DataFormat = DataFormat.Default)]
    public bool isSuc
    {
      get { return _isSuc; }
      set { _isSuc = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 109203)]
      eMsgID = 109203
    }
  }
}
