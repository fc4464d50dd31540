/*
 * Carries the inviter's role id, an invite count and the list of claimed reward ids in a
 * protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Who invited me, how many I invited and the rewards claimed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResInviteInfo")]
  public class ResInviteInfo : IExtensible
  {
    /// <summary>
    /// Required long, so it is sent even when 0. Whether 0 means nobody invited this player is for
    /// the receiver to decide.
    /// </summary>
    private long _otherId;
    [ProtoMember(1, IsRequired = true, Name = @"otherId", DataFormat = DataFormat.TwosComplement)]
    public long otherId
    {
      get { return _otherId; }
      set { _otherId = value; }
    }
    private int _inviteCount;
    [ProtoMember(2, IsRequired = true, Name = @"inviteCount", DataFormat = DataFormat.TwosComplement)]
    public int inviteCount
    {
      get { return _inviteCount; }
      set { _inviteCount = value; }
    }
    /// <summary>
    /// Repeated int field that is not packed. It is filled in place on deserialization and is
    /// empty, never null, when no reward ids are sent.
    /// </summary>
    private readonly List<int> _awardList = new List<int>();
    [ProtoMember(3, Name = @"awardList", DataFormat = DataFormat.TwosComplement)]
    public List<int> awardList
    {
      get { return _awardList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106108)]
      eMsgID = 106108
    }
  }
}
