/*
 * Carries the outcome of a coin purchase as a protobuf-net contract: a success flag, an order id,
 * the coin id and its price. Unknown wire fields are held in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The recharge order made for ReqBuyCoin.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBuyCoinInfo")]
  public class ResBuyCoinInfo : IExtensible
  {
    /// <summary>
    /// Required, so false is still written on the wire rather than left out.
    /// </summary>
    private bool _isOk;
    [ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
    public bool isOk
    {
      get { return _isOk; }
      set { _isOk = value; }
    }
    /// <summary>
    /// Optional with a default of empty string. An empty id is not written, and a message without
    /// field 2 leaves this empty rather than null.
    /// </summary>
    private string _orderId = "";
    [ProtoMember(2, IsRequired = false, Name = @"orderId", DataFormat = DataFormat.Default), DefaultValue("")]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private int _coinId;
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative coinId or price costs ten bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"coinId", DataFormat = DataFormat.TwosComplement)]
    public int coinId
    {
      get { return _coinId; }
      set { _coinId = value; }
    }
    private int _price;
    [ProtoMember(4, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 109101)]
      eMsgID = 109101
    }
  }
}
