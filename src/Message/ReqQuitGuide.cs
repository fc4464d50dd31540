/*
 * Has no fields, so the body is empty. The request is only the message id in the nested MsgID
 * enum, plus any kept extension fields.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Leave the tutorial map.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqQuitGuide")]
  public class ReqQuitGuide : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102208)]
      eMsgID = 102208
    }
  }
}
