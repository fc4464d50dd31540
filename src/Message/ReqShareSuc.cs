/*
 * Has no fields, so a new instance serializes to an empty body and only the message type itself
 * carries meaning; the MsgID enum holds the number that tags it.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A share succeeded.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqShareSuc")]
  public class ReqShareSuc : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117214)]
      eMsgID = 117214
    }
  }
}
