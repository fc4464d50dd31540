/*
 * Has no fields, so the body is empty. The request is only the message id in the nested MsgID
 * enum, plus any kept extension fields.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Leave the team.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqQuitTeam")]
  public class ReqQuitTeam : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 115204)]
      eMsgID = 115204
    }
  }
}
