/*
 * Pairs the id of a picked-up drop with the id of the role that picked it, both required longs,
 * for protobuf-net; unknown tags are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role picked up a dropped item.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResPickDropItem")]
  public class ResPickDropItem : IExtensible
  {
    /// <summary>
    /// Tag 1 holds the drop's id and tag 2 the role's; swapping the tags would break readers built
    /// on the same contract.
    /// </summary>
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _roleId;
    [ProtoMember(2, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102121)]
      eMsgID = 102121
    }
  }
}
