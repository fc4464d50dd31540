/*
 * Reports the outcome of a hit on one role: its long id, two required flags die and destroy, and a
 * required Vec3 position as an embedded message.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role was hit and knocked to targetPos, or killed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBeAttact")]
  public class ResBeAttact : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// die and destroy are independent bools; this class does not enforce any relation between
    /// them, so every combination of the two can be sent.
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
    /// <summary>
    /// targetPos is tag 4 and is written whether or not die is set, since all four fields are
    /// required.
    /// </summary>
    private Vec3 _targetPos;
    [ProtoMember(4, IsRequired = true, Name = @"targetPos", DataFormat = DataFormat.Default)]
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
      [ProtoEnum(Name = @"eMsgID", Value = 102108)]
      eMsgID = 102108
    }
  }
}
