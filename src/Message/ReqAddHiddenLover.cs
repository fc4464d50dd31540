/*
 * Builds the follow request as a protobuf-net contract: a target role id, an order code and a
 * nested enum holding this request's id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Follow (order 1) or unfollow (2) a player.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqAddHiddenLover")]
  public class ReqAddHiddenLover : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// order is a plain required int, so the type itself accepts values besides the two codes named
    /// in its summary.
    /// </summary>
    private int _order;
    [ProtoMember(2, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// This single-member enum holds id 106202 for this request.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106202)]
      eMsgID = 106202
    }
  }
}
