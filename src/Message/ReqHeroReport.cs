/*
 * Carries the roleId of the player being asked about as required long field 1, a plain varint. The
 * nested MsgID enum holds the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Ask for a player's most used heroes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqHeroReport")]
  public class ReqHeroReport : IExtensible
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
      [ProtoEnum(Name = @"eMsgID", Value = 117206)]
      eMsgID = 117206
    }
  }
}
