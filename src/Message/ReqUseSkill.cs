/*
 * Describes a skill cast: the skill number, a direction and a start point as required Vec3
 * messages, and an optional list of Vec3 move points.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Cast a skill.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqUseSkill")]
  public class ReqUseSkill : IExtensible
  {
    private int _skillId;
    [ProtoMember(1, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private Vec3 _dir;
    [ProtoMember(2, IsRequired = true, Name = @"dir", DataFormat = DataFormat.Default)]
    public Vec3 dir
    {
      get { return _dir; }
      set { _dir = value; }
    }
    private Vec3 _startPos;
    [ProtoMember(3, IsRequired = true, Name = @"startPos", DataFormat = DataFormat.Default)]
    public Vec3 startPos
    {
      get { return _startPos; }
      set { _startPos = value; }
    }
    /// <summary>
    /// movePos is a readonly list that always exists; callers add points to it rather than assign a
    /// new list, and an empty list writes nothing.
    /// </summary>
    private readonly List<Vec3> _movePos = new List<Vec3>();
    /// <summary>
    /// Points are written as repeated tag 4 entries in list order, and decoding appends them to the
    /// existing list in the order read.
    /// </summary>
    [ProtoMember(4, Name = @"movePos", DataFormat = DataFormat.Default)]
    public List<Vec3> movePos
    {
      get { return _movePos; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102204)]
      eMsgID = 102204
    }
  }
}
