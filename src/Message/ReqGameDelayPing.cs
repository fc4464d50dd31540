using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Ping; the client times the round trip to ResGameDelayPing.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqGameDelayPing")]
  public class ReqGameDelayPing : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100203)]
      eMsgID = 100203
    }
  }
}
