/*
 * Has no fields. The request is only its message id from the nested MsgID enum, and the body is
 * empty apart from any kept extension fields.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Lay a bubble at the player's position.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqCreateBomB")]
  public class ReqCreateBomB : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102203)]
      eMsgID = 102203
    }
  }
}
