/*
 * Carries one repeated field of MailInfo entries in a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Every mail, sent at login.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResMailInfoList")]
  public class ResMailInfoList : IExtensible
  {
    /// <summary>
    /// Readonly and filled in place during deserialization. A player with no mail receives an empty
    /// list, and entries keep the order in which the sender wrote them.
    /// </summary>
    private readonly List<MailInfo> _mailList = new List<MailInfo>();
    [ProtoMember(1, Name = @"mailList", DataFormat = DataFormat.Default)]
    public List<MailInfo> mailList
    {
      get { return _mailList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 107101)]
      eMsgID = 107101
    }
  }
}
