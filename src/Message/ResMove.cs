/*
 * Carries one role's movement for protobuf-net: the role id, its current position and its
 * direction as two Vec3 values, all required, plus an extension object that keeps unknown tags.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role moves from curVec along dir.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResMove")]
  public class ResMove : IExtensible
  {
    /// <summary>
    /// Written as a varint; a negative id takes ten bytes on the wire.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private Vec3 _curVec;
    [ProtoMember(2, IsRequired = true, Name = @"curVec", DataFormat = DataFormat.Default)]
    public Vec3 curVec
    {
      get { return _curVec; }
      set { _curVec = value; }
    }
    private Vec3 _dir;
    [ProtoMember(3, IsRequired = true, Name = @"dir", DataFormat = DataFormat.Default)]
    public Vec3 dir
    {
      get { return _dir; }
      set { _dir = value; }
    }
    /// <summary>
    /// Filled lazily by Extensible.GetExtensionObject only when createIfMissing is true; it holds
    /// fields from tags the contract does not declare.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102101)]
      eMsgID = 102101
    }
  }
}
