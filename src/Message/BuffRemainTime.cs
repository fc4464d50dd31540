/*
 * Sends a buff kind and its remaining time as two required varint fields of a protobuf-net
 * contract.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Remaining seconds of a buff; type 0 is double experience, 1 double gold.
  /// </summary>
  [Serializable, ProtoContract(Name = @"BuffRemainTime")]
  public class BuffRemainTime : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// This is a signed varint, so a negative time is legal on the wire but takes ten bytes; a 0 is
    /// still written because the field is required.
    /// </summary>
    private int _remainTime;
    [ProtoMember(2, IsRequired = true, Name = @"remainTime", DataFormat = DataFormat.TwosComplement)]
    public int remainTime
    {
      get { return _remainTime; }
      set { _remainTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
