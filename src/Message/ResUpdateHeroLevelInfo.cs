/*
 * Reports a hero's level and experience as a protobuf-net message. All three fields are required
 * integers, written even when zero. The exp value is sent as given, with no link to the level
 * computed here.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A hero's level and experience.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdateHeroLevelInfo")]
  public class ResUpdateHeroLevelInfo : IExtensible
  {
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp;
    /// <summary>
    /// exp is field 3. For example, level 5 with exp 0 still sends both numbers, because required
    /// fields are never skipped.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117113)]
      eMsgID = 117113
    }
  }
}
