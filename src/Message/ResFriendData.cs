/*
 * Pairs an order code with the affected friend's PlayerForFriendInfo in a protobuf-net contract.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A friend added (order 1) or removed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResFriendData")]
  public class ResFriendData : IExtensible
  {
    /// <summary>
    /// Required, so the code is written even when 0. Turning the number into an add or a removal is
    /// left to whatever code handles message 106103.
    /// </summary>
    private int _order;
    [ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private PlayerForFriendInfo _friend;
    [ProtoMember(2, IsRequired = true, Name = @"friend", DataFormat = DataFormat.Default)]
    public PlayerForFriendInfo friend
    {
      get { return _friend; }
      set { _friend = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106103)]
      eMsgID = 106103
    }
  }
}
