/*
 * Carries the server clock in milliseconds as one required long at tag 1, serialized by
 * protobuf-net with unknown tags kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Server clock in milliseconds.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSendServerTime")]
  public class ResSendServerTime : IExtensible
  {
    /// <summary>
    /// A long is needed: milliseconds pass the int maximum of 2,147,483,647 in under 25 days.
    /// </summary>
    private long _serverTime;
    [ProtoMember(1, IsRequired = true, Name = @"serverTime", DataFormat = DataFormat.TwosComplement)]
    public long serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100104)]
      eMsgID = 100104
    }
  }
}
