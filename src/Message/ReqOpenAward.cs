/*
 * Carries the taskId whose reward is claimed as required int field 1, a plain varint. The message
 * id is in the nested MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Claim a finished task's reward.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqOpenAward")]
  public class ReqOpenAward : IExtensible
  {
    private int _taskId;
    /// <summary>
    /// Required, so a taskId of zero is still written rather than omitted.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
    public int taskId
    {
      get { return _taskId; }
      set { _taskId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 111201)]
      eMsgID = 111201
    }
  }
}
