/*
 * Carries the mailId to mark as required long field 1, encoded as a plain varint. The message id
 * is in the nested MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Mark a mail read.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqReadMail")]
  public class ReqReadMail : IExtensible
  {
    private long _mailId;
    /// <summary>
    /// A long, matching the ids in the repeated mailIdList of the batch mail requests.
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
      [ProtoEnum(Name = @"eMsgID", Value = 107201)]
      eMsgID = 107201
    }
  }
}
