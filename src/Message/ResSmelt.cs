/*
 * Carries one MsgBombInfo as a protobuf-net message. The class only holds data. Fields it does not
 * know about are kept in extensionObject, so they survive a read-then-write round trip.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A bubble after smelting.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSmelt")]
  public class ResSmelt : IExtensible
  {
    private MsgBombInfo _bomb;
    /// <summary>
    /// Required, so protobuf-net always writes the bomb field. As a nested message it goes on the
    /// wire length-prefixed under field 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"bomb", DataFormat = DataFormat.Default)]
    public MsgBombInfo bomb
    {
      get { return _bomb; }
      set { _bomb = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 118103)]
      eMsgID = 118103
    }
  }
}
