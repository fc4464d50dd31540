/*
 * Carries a runeId as field 1 and a count as field 2, both required ints written as plain varints.
 * The nested MsgID enum holds the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Sell count of a rune.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqSellSune")]
  public class ReqSellSune : IExtensible
  {
    private int _runeId;
    [ProtoMember(1, IsRequired = true, Name = @"runeId", DataFormat = DataFormat.TwosComplement)]
    public int runeId
    {
      get { return _runeId; }
      set { _runeId = value; }
    }
    private int _count;
    /// <summary>
    /// Required, so a count of zero is still written. A negative count takes ten bytes under
    /// TwosComplement.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 110201)]
      eMsgID = 110201
    }
  }
}
