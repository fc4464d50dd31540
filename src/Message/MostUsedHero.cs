/*
 * Reports one hero's usage as three required varint fields of a protobuf-net contract: the hero
 * id, the total count and the win rate.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A hero and how often the player used it.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MostUsedHero")]
  public class MostUsedHero : IExtensible
  {
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _totalCount;
    [ProtoMember(2, IsRequired = true, Name = @"totalCount", DataFormat = DataFormat.TwosComplement)]
    public int totalCount
    {
      get { return _totalCount; }
      set { _totalCount = value; }
    }
    /// <summary>
    /// winRate is an int rather than a float, so it carries only whole numbers, and this type fixes
    /// no scale for it.
    /// </summary>
    private int _winRate;
    [ProtoMember(3, IsRequired = true, Name = @"winRate", DataFormat = DataFormat.TwosComplement)]
    public int winRate
    {
      get { return _winRate; }
      set { _winRate = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
