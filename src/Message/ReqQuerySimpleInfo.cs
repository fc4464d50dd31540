/*
 * Carries the roleId to look up as required long field 1, encoded as a plain 64-bit varint. The
 * nested MsgID enum holds the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Look a player up by id.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqQuerySimpleInfo")]
  public class ReqQuerySimpleInfo : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Keeps any fields this contract does not know, so a re-serialized message still carries them.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117209)]
      eMsgID = 117209
    }
  }
}
