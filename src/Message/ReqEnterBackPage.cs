/*
 * Has no fields, so the body is empty. Sending the message at all is the signal, and the message
 * id in the nested MsgID enum identifies it.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The app went to the background.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqEnterBackPage")]
  public class ReqEnterBackPage : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117213)]
      eMsgID = 117213
    }
  }
}
