/*
 * Carries a single bubble count as a protobuf-net message, with no role id, since it is meant for
 * the local player only.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The local player's bubble count.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSynPopoCount")]
  public class ResSynPopoCount : IExtensible
  {
    private int _popoCount;
    /// <summary>
    /// Required, so a count of 0 is still written. TwosComplement makes a negative count cost ten
    /// bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"popoCount", DataFormat = DataFormat.TwosComplement)]
    public int popoCount
    {
      get { return _popoCount; }
      set { _popoCount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102112)]
      eMsgID = 102112
    }
  }
}
