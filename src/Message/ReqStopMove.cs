/*
 * Sends the position where movement ended as a single embedded Vec3 message in field 1, with no
 * other data.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The local player stopped at vec.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqStopMove")]
  public class ReqStopMove : IExtensible
  {
    private Vec3 _vec;
    [ProtoMember(1, IsRequired = true, Name = @"vec", DataFormat = DataFormat.Default)]
    public Vec3 vec
    {
      get { return _vec; }
      set { _vec = value; }
    }
    /// <summary>
    /// Unknown fields decoded from another sender are kept here, so a round trip through this class
    /// does not drop them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102202)]
      eMsgID = 102202
    }
  }
}
