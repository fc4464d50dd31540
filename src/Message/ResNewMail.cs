/*
 * Wraps a single required MailInfo at tag 1 so protobuf-net can send one newly arrived mail;
 * unknown tags are held in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A new mail arrived.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResNewMail")]
  public class ResNewMail : IExtensible
  {
    private MailInfo _newMail;
    [ProtoMember(1, IsRequired = true, Name = @"newMail", DataFormat = DataFormat.Default)]
    public MailInfo newMail
    {
      get { return _newMail; }
      set { _newMail = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Its single value is the message id; as a nested type it adds nothing to the serialized body.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 107105)]
      eMsgID = 107105
    }
  }
}
