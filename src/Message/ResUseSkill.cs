/*
 * Describes one skill cast as a protobuf-net message. It carries who cast it, which skill, a
 * direction, a start position, a list of move positions and a list of per-target effects. The
 * scalar fields are required. The two lists grow by appending during decoding and read back empty
 * when nothing was sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role cast a skill, with what it hit.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUseSkill")]
  public class ResUseSkill : IExtensible
  {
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
    private Vec3 _dir;
    /// <summary>
    /// dir and startPos are each nested Vec3 messages, length-prefixed under fields 3 and 4.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"dir", DataFormat = DataFormat.Default)]
    public Vec3 dir
    {
      get { return _dir; }
      set { _dir = value; }
    }
    private Vec3 _startPos;
    [ProtoMember(4, IsRequired = true, Name = @"startPos", DataFormat = DataFormat.Default)]
    public Vec3 startPos
    {
      get { return _startPos; }
      set { _startPos = value; }
    }
    /// <summary>
    /// Repeated Vec3 entries keep their sent order, which gives the sequence of positions. An empty
    /// list writes no field 5 at all.
    /// </summary>
    private readonly List<Vec3> _movePos = new List<Vec3>();
    [ProtoMember(5, Name = @"movePos", DataFormat = DataFormat.Default)]
    public List<Vec3> movePos
    {
      get { return _movePos; }
    }
    /// <summary>
    /// One SkillEffect per affected role or object. For example, hitting two targets yields two
    /// field-6 entries, each with its own id and flags.
    /// </summary>
    private readonly List<SkillEffect> _damages = new List<SkillEffect>();
    [ProtoMember(6, Name = @"damages", DataFormat = DataFormat.Default)]
    public List<SkillEffect> damages
    {
      get { return _damages; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102106)]
      eMsgID = 102106
    }
  }
}
