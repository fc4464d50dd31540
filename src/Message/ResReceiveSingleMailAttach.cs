/*
 * Names the mail whose attachment was claimed by a required long id at tag 1; protobuf-net
 * serializes it and keeps unknown tags in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A mail's attachment was claimed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResReceiveSingleMailAttach")]
  public class ResReceiveSingleMailAttach : IExtensible
  {
    private long _mailId;
    [ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
    public long mailId
    {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The body encodes exactly like ResReadMail's, so the bytes alone cannot tell the two apart;
    /// this id differs.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 107103)]
      eMsgID = 107103
    }
  }
}
