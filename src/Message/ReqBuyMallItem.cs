/*
 * Holds four required ints, numbered 1 to 4, for one mall purchase. protobuf-net writes each one
 * as a plain varint, and the nested MsgID enum carries the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Buy count of a shop item, paying with priceType.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqBuyMallItem")]
  public class ReqBuyMallItem : IExtensible
  {
    private int _shopId;
    /// <summary>
    /// TwosComplement means a plain varint, so a negative id takes ten bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"shopId", DataFormat = DataFormat.TwosComplement)]
    public int shopId
    {
      get { return _shopId; }
      set { _shopId = value; }
    }
    private int _itemId;
    [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _priceType;
    [ProtoMember(3, IsRequired = true, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
    public int priceType
    {
      get { return _priceType; }
      set { _priceType = value; }
    }
    private int _count;
    /// <summary>
    /// Tag 4. A zero count is still written because the field is required.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this contract lacks, so they can be written back
    /// out unchanged.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 108202)]
      eMsgID = 108202
    }
  }
}
