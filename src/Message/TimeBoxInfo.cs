/*
 * Describes one box opening in a timed hole as a nested protobuf-net message. It holds the box id,
 * the hole id and the remaining time. All three fields are required ints, written even when zero.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A box opening in a timed hole; reminTime is seconds left.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TimeBoxInfo")]
  public class TimeBoxInfo : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _holeId;
    [ProtoMember(2, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
    public int holeId
    {
      get { return _holeId; }
      set { _holeId = value; }
    }
    private int _reminTime;
    /// <summary>
    /// A value of 0 is still written. A negative value is accepted and encodes as ten bytes, since
    /// TwosComplement uses a plain varint.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"reminTime", DataFormat = DataFormat.TwosComplement)]
    public int reminTime
    {
      get { return _reminTime; }
      set { _reminTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
