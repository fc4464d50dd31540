/*
 * Defines a body with no fields, so its serialized form is empty unless unknown tags were kept in
 * the extension object; only the message id in the nested enum sets it apart.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Server notice.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResNotify")]
  public class ResNotify : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100103)]
      eMsgID = 100103
    }
  }
}
