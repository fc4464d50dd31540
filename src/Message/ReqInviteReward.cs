/*
 * Carries the rewardId to claim as required int field 1, encoded as a plain varint. The message id
 * is in the nested MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Claim an invitation reward.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqInviteReward")]
  public class ReqInviteReward : IExtensible
  {
    private int _rewardId;
    /// <summary>
    /// Required, so a rewardId of zero is still written rather than left out.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
    public int rewardId
    {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106206)]
      eMsgID = 106206
    }
  }
}
