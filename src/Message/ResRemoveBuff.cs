/*
 * Tells which buff ended on which role, as a required long role id and a required int buff id,
 * serialized by protobuf-net with unknown tags kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A buff ends on a role.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResRemoveBuff")]
  public class ResRemoveBuff : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Both tags are required, so a buff id of 0 is still written and receivers see it rather than
    /// a missing field.
    /// </summary>
    private int _buffId;
    [ProtoMember(2, IsRequired = true, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
    public int buffId
    {
      get { return _buffId; }
      set { _buffId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102115)]
      eMsgID = 102115
    }
  }
}
