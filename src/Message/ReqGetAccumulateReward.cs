/*
 * Request message carrying one required int reward id under tag 1 for protobuf-net.
 */
using System;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ReqGetAccumulateReward")]
  public class ReqGetAccumulateReward : IExtensible
  {
    private int _rewardId;
    [ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
    public int rewardId
    {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    /// <summary>
    /// Keeps any fields read from the wire that match no member, so a round trip through this type
    /// does not drop them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 112202)]
      eMsgID = 112202
    }

  }
    
}
