/*
 * Describes one shop entry as three required varint fields of a protobuf-net contract: the item
 * id, the purchases left and a discount time.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One shop item; surplus is purchases left, -1 unlimited.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MallItemInfo")]
  public class MallItemInfo : IExtensible
  {
    private int _itemId;
    [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// The unlimited marker -1 is sent as a sign-extended ten-byte varint, and a count of 0 is
    /// still written because the field is required, so a sold-out item and an unlimited one stay
    /// distinct on the wire.
    /// </summary>
    private int _surplus;
    [ProtoMember(2, IsRequired = true, Name = @"surplus", DataFormat = DataFormat.TwosComplement)]
    public int surplus
    {
      get { return _surplus; }
      set { _surplus = value; }
    }
    private int _discountTime;
    [ProtoMember(3, IsRequired = true, Name = @"discountTime", DataFormat = DataFormat.TwosComplement)]
    public int discountTime
    {
      get { return _discountTime; }
      set { _discountTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
