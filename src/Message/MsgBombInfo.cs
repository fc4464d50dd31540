/*
 * Describes one bubble style the player holds as three required varint fields of a protobuf-net
 * contract: id, level and remaining time.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A bubble style with its level; reminTime is seconds left or -1 for permanent.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgBombInfo")]
  public class MsgBombInfo : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// The permanent marker -1 goes out as a sign-extended ten-byte varint; being required, the
    /// field is also sent when it is 0.
    /// </summary>
    private int _reminTime;
    [ProtoMember(3, IsRequired = true, Name = @"reminTime", DataFormat = DataFormat.TwosComplement)]
    public int reminTime
    {
      get { return _reminTime; }
      set { _reminTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
