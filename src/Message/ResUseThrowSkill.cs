/*
 * Has no data fields, so its encoded body is empty apart from any preserved unknown fields. The
 * message type itself is the whole signal.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A throw skill was used.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUseThrowSkill")]
  public class ResUseThrowSkill : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      /// <summary>
      /// Identifier for this message type. The constant and the ProtoEnum Value must stay equal.
      /// </summary>
      [ProtoEnum(Name = @"eMsgID", Value = 102118)]
      eMsgID = 102118
    }
  }
}
