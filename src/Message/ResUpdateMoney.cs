/*
 * Carries four currency totals as 64-bit protobuf-net fields. Each field is required and written
 * even at 0. The values are full balances rather than deltas only as far as the class doc says.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The player's currencies.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdateMoney")]
  public class ResUpdateMoney : IExtensible
  {
    private long _gold;
    /// <summary>
    /// long with TwosComplement lets large totals beyond int range travel unchanged. Negatives
    /// still encode as ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
    public long gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private long _diamond;
    [ProtoMember(2, IsRequired = true, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
    public long diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private long _rmb;
    /// <summary>
    /// rmb and mwsp keep the same wire rules as gold and diamond. Only their field numbers, 3 and
    /// 4, tell them apart on the wire.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"rmb", DataFormat = DataFormat.TwosComplement)]
    public long rmb
    {
      get { return _rmb; }
      set { _rmb = value; }
    }
    private long _mwsp;
    [ProtoMember(4, IsRequired = true, Name = @"mwsp", DataFormat = DataFormat.TwosComplement)]
    public long mwsp
    {
      get { return _mwsp; }
      set { _mwsp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 105102)]
      eMsgID = 105102
    }
  }
}
