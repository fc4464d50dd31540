/*
 * Names a hero and one of its rune page holes in a protobuf-net message. Both ids are plain
 * required integers, written even when 0. Any lookup of what they refer to happens elsewhere.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A rune page hole was unlocked.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUnLockRuneRes")]
  public class ResUnLockRuneRes : IExtensible
  {
    private int _heroId;
    /// <summary>
    /// heroId is an int here, while role ids in other messages are long. The two are separate kinds
    /// of identifier.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _holeId;
    [ProtoMember(2, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
    public int holeId
    {
      get { return _holeId; }
      set { _holeId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 110104)]
      eMsgID = 110104
    }
  }
}
