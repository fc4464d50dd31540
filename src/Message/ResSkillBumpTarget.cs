/*
 * Reports a skill hit that moved a target: the role id, the skill id and a SkillEffect at tag 3,
 * all required, serialized by protobuf-net with unknown tags kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A skill bumped a target to a new position.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSkillBumpTarget")]
  public class ResSkillBumpTarget : IExtensible
  {
    /// <summary>
    /// roleId is a long and skillId an int, each a varint under its own tag.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _skillId;
    [ProtoMember(2, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    /// <summary>
    /// Written as a nested length-prefixed message, so its size on the wire depends on
    /// SkillEffect's own fields.
    /// </summary>
    private SkillEffect _damage;
    [ProtoMember(3, IsRequired = true, Name = @"damage", DataFormat = DataFormat.Default)]
    public SkillEffect damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102119)]
      eMsgID = 102119
    }
  }
}
