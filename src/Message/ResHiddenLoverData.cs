/*
 * Uses the same layout as ResFriendData: an order code in field 1 and a PlayerForFriendInfo in
 * field 2, both required.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A followed player added (order 1) or removed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResHiddenLoverData")]
  public class ResHiddenLoverData : IExtensible
  {
    /// <summary>
    /// Because the shape matches ResFriendData, only the message number (106104 versus 106103)
    /// tells a followed-player change from a friend change.
    /// </summary>
    private int _order;
    [ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private PlayerForFriendInfo _hiddenLover;
    [ProtoMember(2, IsRequired = true, Name = @"hiddenLover", DataFormat = DataFormat.Default)]
    public PlayerForFriendInfo hiddenLover
    {
      get { return _hiddenLover; }
      set { _hiddenLover = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106104)]
      eMsgID = 106104
    }
  }
}
