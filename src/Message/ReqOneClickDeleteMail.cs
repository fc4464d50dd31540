/*
 * Holds a repeated list of long mail ids as field 1. The property has no setter, so callers fill
 * the list that is created with the object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Delete these mails.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqOneClickDeleteMail")]
  public class ReqOneClickDeleteMail : IExtensible
  {
    private readonly List<long> _mailIdList = new List<long>();
    /// <summary>
    /// Not packed, so each id is written with its own tag, and an empty list puts nothing on the
    /// wire.
    /// </summary>
    [ProtoMember(1, Name = @"mailIdList", DataFormat = DataFormat.TwosComplement)]
    public List<long> mailIdList
    {
      get { return _mailIdList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 107204)]
      eMsgID = 107204
    }
  }
}
