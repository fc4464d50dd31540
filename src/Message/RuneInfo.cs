/*
 * Pairs a rune id with a count as a nested protobuf-net message. It has no MsgID, so it travels
 * only inside other messages such as ResUpdateSune.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A rune and how many the bag holds.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RuneInfo")]
  public class RuneInfo : IExtensible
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
    /// Required, so a count of 0 is written explicitly. That lets a 0 entry be told apart from a
    /// missing rune.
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
  }
}
