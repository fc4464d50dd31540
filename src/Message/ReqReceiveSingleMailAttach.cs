/*
 * Carries one mailId as required long field 1, encoded as a plain varint. The message id is in the
 * nested MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Claim one mail's attachment.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqReceiveSingleMailAttach")]
  public class ReqReceiveSingleMailAttach : IExtensible
  {
    private long _mailId;
    /// <summary>
    /// Holds a single mail, while ReqOneClickReceiveMailAttach sends a repeated list of the same
    /// long ids.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
    public long mailId
    {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 107202)]
      eMsgID = 107202
    }
  }
}
