/*
 * Wraps a single HeroInfo as required embedded field 1, so all hero details live in that nested
 * type and this class adds only the message number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A hero was gained or its time extended.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResAddHero")]
  public class ResAddHero : IExtensible
  {
    private HeroInfo _hero;
    [ProtoMember(1, IsRequired = true, Name = @"hero", DataFormat = DataFormat.Default)]
    public HeroInfo hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    /// <summary>
    /// Keeps undeclared fields from decoding so they survive re-serialization.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100107)]
      eMsgID = 100107
    }
  }
}
