/*
 * Returns the recorded inviter as one long referrerId, written as a required two's-complement
 * varint under tag 1; MsgID supplies the message number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The inviter was recorded.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResAddInviter")]
  public class ResAddInviter : IExtensible
  {
    /// <summary>
    /// As a required field, referrerId is sent even when it is 0.
    /// </summary>
    private long _referrerId;
    [ProtoMember(1, IsRequired = true, Name = @"referrerId", DataFormat = DataFormat.TwosComplement)]
    public long referrerId
    {
      get { return _referrerId; }
      set { _referrerId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106110)]
      eMsgID = 106110
    }
  }
}
