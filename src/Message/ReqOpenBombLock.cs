/*
 * Carries the bubble's id as required int field 1, a plain varint. The message id is in the nested
 * MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Unlocks a bubble.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqOpenBombLock")]
  public class ReqOpenBombLock : IExtensible
  {
    private int _id;
    /// <summary>
    /// The wire name is only id, so the message id is what tells the receiver that the value names
    /// a bubble.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 118202)]
      eMsgID = 118202
    }
  }
}
