/*
 * Holds a repeated list of MostUsedHero entries in field 1 of a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A player's most used heroes, most used first.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResHeroReport")]
  public class ResHeroReport : IExtensible
  {
    /// <summary>
    /// Readonly and filled in place. protobuf-net keeps wire order, so the reader sees entries in
    /// the order the sender wrote them, and an absent field leaves the list empty.
    /// </summary>
    private readonly List<MostUsedHero> _mostUsedHero = new List<MostUsedHero>();
    [ProtoMember(1, Name = @"mostUsedHero", DataFormat = DataFormat.Default)]
    public List<MostUsedHero> mostUsedHero
    {
      get { return _mostUsedHero; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117106)]
      eMsgID = 117106
    }
  }
}
