/*
 * Describes one hero's rune holes as a protobuf-net message. The message holds the hero id and a
 * repeated list of HoleInfo pairs, each naming a hole and the rune in it. The list grows by
 * appending during decoding. An empty list means no holes were sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A hero's rune page holes and their runes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdateHeroRune")]
  public class ResUpdateHeroRune : IExtensible
  {
    /// <summary>
    /// A hole and the rune in it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"HoleInfo")]
    public class HoleInfo : IExtensible
    {
      /// <summary>
      /// holeId and runeId are both required. An empty hole can only be expressed through whatever
      /// runeId value the sender uses, since no field marks emptiness here.
      /// </summary>
      private int _holeId;
      [ProtoMember(1, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
      public int holeId
      {
        get { return _holeId; }
        set { _holeId = value; }
      }
      private int _runeId;
      [ProtoMember(2, IsRequired = true, Name = @"runeId", DataFormat = DataFormat.TwosComplement)]
      public int runeId
      {
        get { return _runeId; }
        set { _runeId = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    private int _heroId;
    /// <summary>
    /// Field 1 of the outer message. Its number is separate from HoleInfo's own field 1, because
    /// each nested message has its own field numbering.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// Readonly list with no setter, so decoded HoleInfo entries are added to it. For example,
    /// three holes arrive as three field-2 entries in the order sent.
    /// </summary>
    private readonly List<HoleInfo> _holes = new List<HoleInfo>();
    [ProtoMember(2, Name = @"holes", DataFormat = DataFormat.Default)]
    public List<HoleInfo> holes
    {
      get { return _holes; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 110103)]
      eMsgID = 110103
    }
  }
}
