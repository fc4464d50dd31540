/*
 * Has no fields, so the protobuf body is empty. Its only content is the message id in the nested
 * MsgID enum, plus any unknown fields kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Stop matching; answered by ResCancelMatchRes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqCancelMatch")]
  public class ReqCancelMatch : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 103202)]
      eMsgID = 103202
    }
  }
}
