/*
 * Identifies the claimed reward by a required int id in field 1 of a protobuf-net contract.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// An accumulated sign-in reward was claimed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResGetAccumulateReward")]
  public class ResGetAccumulateReward : IExtensible
  {
    /// <summary>
    /// Written even when 0 because it is required. Which reward a number stands for is defined
    /// outside this type.
    /// </summary>
    private int _rewardId;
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
      [ProtoEnum(Name = @"eMsgID", Value = 112103)]
      eMsgID = 112103
    }
  }
}
