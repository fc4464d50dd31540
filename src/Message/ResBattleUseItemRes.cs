/*
 * Returns a single int count after a battle item use, written as required varint tag 1 even when
 * it is 0.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Battle items left after a use.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBattleUseItemRes")]
  public class ResBattleUseItemRes : IExtensible
  {
    private int _count;
    [ProtoMember(1, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The enum's only job is to tie the number in eMsgID to this message type.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102122)]
      eMsgID = 102122
    }
  }
}
