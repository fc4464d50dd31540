/*
 * Sends one required integer gold at tag 1, the PVE gold still to be won today, through
 * protobuf-net, with unknown tags kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Gold still to be won in PVE today.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResPveGoldRemain")]
  public class ResPveGoldRemain : IExtensible
  {
    /// <summary>
    /// Required, so zero is sent explicitly rather than omitted.
    /// </summary>
    private int _gold;
    [ProtoMember(1, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117112)]
      eMsgID = 117112
    }
  }
}
