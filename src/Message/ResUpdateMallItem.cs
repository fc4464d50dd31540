/*
 * Reports one shop item's remaining purchase count, or its removal, as a protobuf-net message.
 * Each message carries exactly one shopId and itemId pair. All four fields are required, so
 * surplus and isDelete are always present even when 0 or false.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A shop item's purchases left changed or it was taken off sale.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdateMallItem")]
  public class ResUpdateMallItem : IExtensible
  {
    private int _shopId;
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
    private int _surplus;
    /// <summary>
    /// surplus is the remaining count. It is sent as a plain int, and a negative value would take
    /// ten bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"surplus", DataFormat = DataFormat.TwosComplement)]
    public int surplus
    {
      get { return _surplus; }
      set { _surplus = value; }
    }
    private bool _isDelete;
    /// <summary>
    /// The bool is written as a varint 0 or 1. A reader should check it before relying on surplus,
    /// since a deleted item still carries a surplus value.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"isDelete", DataFormat = DataFormat.Default)]
    public bool isDelete
    {
      get { return _isDelete; }
      set { _isDelete = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 108102)]
      eMsgID = 108102
    }
  }
}
