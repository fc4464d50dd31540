/*
 * Holds one role's maximum and current hit points as a protobuf-net message. All three fields are
 * required, so a current value of 0 is still sent and not skipped. The values pass through
 * unchanged, and nothing here relates curHp to maxHp.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role's hit points.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSynHP")]
  public class ResSynHP : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _maxHp;
    /// <summary>
    /// Fields go on the wire by their numbers 1 to 3, not by declaration order. Those numbers must
    /// stay the same on both ends, or values land in the wrong property.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
    public int maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private int _curHp;
    [ProtoMember(3, IsRequired = true, Name = @"curHp", DataFormat = DataFormat.TwosComplement)]
    public int curHp
    {
      get { return _curHp; }
      set { _curHp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102109)]
      eMsgID = 102109
    }
  }
}
