/*
 * Reports a skill hit as three always-written fields: the skill number, the struck target's id,
 * and its position as a nested Vec3 message.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A skill hit a target.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqSkillBumpTarget")]
  public class ReqSkillBumpTarget : IExtensible
  {
    private int _skillId;
    [ProtoMember(1, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    /// <summary>
    /// targetId is a long sent as a two's-complement varint, so a negative id would take ten bytes
    /// on the wire while small positive ones take few.
    /// </summary>
    private long _targetId;
    [ProtoMember(2, IsRequired = true, Name = @"targetId", DataFormat = DataFormat.TwosComplement)]
    public long targetId
    {
      get { return _targetId; }
      set { _targetId = value; }
    }
    /// <summary>
    /// DataFormat.Default for a class-typed member writes Vec3 as a length-delimited embedded
    /// message.
    /// </summary>
    private Vec3 _targetPos;
    [ProtoMember(3, IsRequired = true, Name = @"targetPos", DataFormat = DataFormat.Default)]
    public Vec3 targetPos
    {
      get { return _targetPos; }
      set { _targetPos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102205)]
      eMsgID = 102205
    }
  }
}
