/*
 * Carries three required ints, heroId, skinId and type, as fields 1 to 3, each a plain varint.
 * type selects which kind of item skinId refers to, and the nested MsgID enum holds the message
 * id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Equips a skin, wing, decoration or bubble (type) on a hero.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqDecorateHero")]
  public class ReqDecorateHero : IExtensible
  {
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skinId;
    /// <summary>
    /// Although it is named skinId, this id is paired with type, so it may name a wing, decoration
    /// or bubble as well as a skin.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
    public int skinId
    {
      get { return _skinId; }
      set { _skinId = value; }
    }
    private int _type;
    [ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100204)]
      eMsgID = 100204
    }
  }
}
