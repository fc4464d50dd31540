/*
 * Has no fields. The request is the message id in the nested MsgID enum alone, so the body is
 * empty unless unknown extension fields were kept.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Switch the player's sex.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqChangePlayerSex")]
  public class ReqChangePlayerSex : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117204)]
      eMsgID = 117204
    }
  }
}
