/*
 * Reports the current day, a repeated SignInfo list and a repeated list of claimed reward ids for
 * protobuf-net, with unknown tags kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// This month's sign-in days and claimed accumulated rewards.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSignInfo")]
  public class ResSignInfo : IExtensible
  {
    private int _curDay;
    [ProtoMember(1, IsRequired = true, Name = @"curDay", DataFormat = DataFormat.TwosComplement)]
    public int curDay
    {
      get { return _curDay; }
      set { _curDay = value; }
    }
    /// <summary>
    /// Get-only and never null; an empty list sends nothing, and reading appends.
    /// </summary>
    private readonly List<SignInfo> _signInfo = new List<SignInfo>();
    [ProtoMember(2, Name = @"signInfo", DataFormat = DataFormat.Default)]
    public List<SignInfo> signInfo
    {
      get { return _signInfo; }
    }
    /// <summary>
    /// Repeated ints without IsPacked, so each reward id goes out as its own tag 3 field; three ids
    /// make three tagged varints.
    /// </summary>
    private readonly List<int> _rewardId = new List<int>();
    [ProtoMember(3, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
    public List<int> rewardId
    {
      get { return _rewardId; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 112101)]
      eMsgID = 112101
    }
  }
}
