/*
 * Declares no data fields, so the message number alone signals the refusal. Any unknown fields
 * received are held by the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Role creation was refused.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResCreateFail")]
  public class ResCreateFail : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100102)]
      eMsgID = 100102
    }
  }
}
