/*
 * Pairs a required heroId with a repeated list of hole ids. The list property has no setter, so
 * both callers and the deserializer add ids to the list that is created with the object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Take the runes out of these holes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqCancellSune")]
  public class ReqCancellSune : IExtensible
  {
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private readonly List<int> _holeIds = new List<int>();
    /// <summary>
    /// The list is not packed, so each id is written with its own tag, and an empty list writes
    /// nothing.
    /// </summary>
    [ProtoMember(2, Name = @"holeIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> holeIds
    {
      get { return _holeIds; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 110204)]
      eMsgID = 110204
    }
  }
}
