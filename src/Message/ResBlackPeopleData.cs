/*
 * Reports one blacklist change as an int order and a required PlayerForFriendInfo embedded message
 * describing the player.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A blacklist entry added (order 1) or removed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBlackPeopleData")]
  public class ResBlackPeopleData : IExtensible
  {
    /// <summary>
    /// order is a plain int varint, tag 1, with no check in this class on which values arrive.
    /// </summary>
    private int _order;
    [ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    /// <summary>
    /// Despite its plural name, blackPeoples holds one PlayerForFriendInfo, not a list.
    /// </summary>
    private PlayerForFriendInfo _blackPeoples;
    [ProtoMember(2, IsRequired = true, Name = @"blackPeoples", DataFormat = DataFormat.Default)]
    public PlayerForFriendInfo blackPeoples
    {
      get { return _blackPeoples; }
      set { _blackPeoples = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106102)]
      eMsgID = 106102
    }
  }
}
