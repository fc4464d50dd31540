/*
 * Bundles four PlayerForFriendInfo lists and a list of role ids into one protobuf-net message,
 * each in its own repeated field numbered 1 to 5. Every list is a readonly field that
 * deserialization fills in place, so a list the peer leaves out arrives empty rather than null.
 * Entries keep the order in which they were written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Friends, followed players, friend requests and blacklist, sent at login.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResFriendInfo")]
  public class ResFriendInfo : IExtensible
  {
    private readonly List<PlayerForFriendInfo> _friends = new List<PlayerForFriendInfo>();
    [ProtoMember(1, Name = @"friends", DataFormat = DataFormat.Default)]
    public List<PlayerForFriendInfo> friends
    {
      get { return _friends; }
    }
    private readonly List<PlayerForFriendInfo> _hiddenLovers = new List<PlayerForFriendInfo>();
    [ProtoMember(2, Name = @"hiddenLovers", DataFormat = DataFormat.Default)]
    public List<PlayerForFriendInfo> hiddenLovers
    {
      get { return _hiddenLovers; }
    }
    /// <summary>
    /// Fields 3 and 4 share the element type with fields 1 and 2, so only the field number tells
    /// these lists apart on the wire.
    /// </summary>
    private readonly List<PlayerForFriendInfo> _reqAdds = new List<PlayerForFriendInfo>();
    [ProtoMember(3, Name = @"reqAdds", DataFormat = DataFormat.Default)]
    public List<PlayerForFriendInfo> reqAdds
    {
      get { return _reqAdds; }
    }
    private readonly List<PlayerForFriendInfo> _blackPeoples = new List<PlayerForFriendInfo>();
    [ProtoMember(4, Name = @"blackPeoples", DataFormat = DataFormat.Default)]
    public List<PlayerForFriendInfo> blackPeoples
    {
      get { return _blackPeoples; }
    }
    /// <summary>
    /// Holds raw role ids rather than player records. The field is not packed, so each long carries
    /// its own tag.
    /// </summary>
    private readonly List<long> _sendGoldRoleId = new List<long>();
    [ProtoMember(5, Name = @"sendGoldRoleId", DataFormat = DataFormat.TwosComplement)]
    public List<long> sendGoldRoleId
    {
      get { return _sendGoldRoleId; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106101)]
      eMsgID = 106101
    }
  }
}
