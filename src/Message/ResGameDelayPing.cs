/*
 * Declares no data fields, so the encoded body is empty unless extension fields were kept. The
 * message id alone makes up the reply.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Ping answer.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResGameDelayPing")]
  public class ResGameDelayPing : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100105)]
      eMsgID = 100105
    }
  }
}
