/*
 * Describes one target of a skill as a nested protobuf-net message. It holds the target's id, two
 * separate flags and a Vec3 position. All four fields are required, so false flags are still sent.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// What a skill did to one role or object.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SkillEffect")]
  public class SkillEffect : IExtensible
  {
    private long _id;
    /// <summary>
    /// id is a long, the same width as roleId elsewhere, so it can hold role ids.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private bool _die;
    /// <summary>
    /// die and destroy are independent bools. Both may be true or both false, and nothing here ties
    /// them together.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"die", DataFormat = DataFormat.Default)]
    public bool die
    {
      get { return _die; }
      set { _die = value; }
    }
    private bool _destroy;
    [ProtoMember(3, IsRequired = true, Name = @"destroy", DataFormat = DataFormat.Default)]
    public bool destroy
    {
      get { return _destroy; }
      set { _destroy = value; }
    }
    private Vec3 _targetPos;
    /// <summary>
    /// Required nested Vec3 under field 4.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"targetPos", DataFormat = DataFormat.Default)]
    public Vec3 targetPos
    {
      get { return _targetPos; }
      set { _targetPos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
