/*
 * Sends the held heroes and three separate DecorateInfo lists, for skins, wings and decorations,
 * as four repeated members of one protobuf-net message; unknown tags are kept in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Every hero, skin, wing and decoration the player holds, sent at login.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSendHeroList")]
  public class ResSendHeroList : IExtensible
  {
    /// <summary>
    /// Each list is readonly and get-only, so never null; empty ones write nothing, and reading
    /// appends to them.
    /// </summary>
    private readonly List<HeroInfo> _heros = new List<HeroInfo>();
    [ProtoMember(1, Name = @"heros", DataFormat = DataFormat.Default)]
    public List<HeroInfo> heros
    {
      get { return _heros; }
    }
    /// <summary>
    /// skins, wings and decorates share the DecorateInfo type, so the tag number alone, 2, 3 or 4,
    /// decides which list an entry lands in.
    /// </summary>
    private readonly List<DecorateInfo> _skins = new List<DecorateInfo>();
    [ProtoMember(2, Name = @"skins", DataFormat = DataFormat.Default)]
    public List<DecorateInfo> skins
    {
      get { return _skins; }
    }
    private readonly List<DecorateInfo> _wings = new List<DecorateInfo>();
    [ProtoMember(3, Name = @"wings", DataFormat = DataFormat.Default)]
    public List<DecorateInfo> wings
    {
      get { return _wings; }
    }
    private readonly List<DecorateInfo> _decorates = new List<DecorateInfo>();
    [ProtoMember(4, Name = @"decorates", DataFormat = DataFormat.Default)]
    public List<DecorateInfo> decorates
    {
      get { return _decorates; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100106)]
      eMsgID = 100106
    }
  }
}
