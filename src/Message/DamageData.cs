/*
 * Describes one target hit by a burst as a protobuf-net contract: the target's id, three outcome
 * flags and an x/y position. All six fields are required, so each one is written even when it is
 * false or 0.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// What a burst did to one role or object.
  /// </summary>
  [Serializable, ProtoContract(Name = @"DamageData")]
  public class DamageData : IExtensible
  {
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// die, destroy and belock are separate required bools, and the type does not stop more than
    /// one of them from being true in the same record.
    /// </summary>
    private bool _die;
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
    private bool _belock;
    [ProtoMember(4, IsRequired = true, Name = @"belock", DataFormat = DataFormat.Default)]
    public bool belock
    {
      get { return _belock; }
      set { _belock = value; }
    }
    /// <summary>
    /// x and y are fixed 4-byte floats (FixedSize), so each one costs the same on the wire whatever
    /// its value.
    /// </summary>
    private float _x;
    [ProtoMember(5, IsRequired = true, Name = @"x", DataFormat = DataFormat.FixedSize)]
    public float x
    {
      get { return _x; }
      set { _x = value; }
    }
    private float _y;
    [ProtoMember(6, IsRequired = true, Name = @"y", DataFormat = DataFormat.FixedSize)]
    public float y
    {
      get { return _y; }
      set { _y = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
