/*
 * Carries one required int, type, as field 1. It is a plain varint that chooses the fight mode,
 * and the message id is in the nested MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Start matching in a fight type (ReqFightType).
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqMatch")]
  public class ReqMatch : IExtensible
  {
    private int _type;
    /// <summary>
    /// Zero is still written because the field is required.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 103201)]
      eMsgID = 103201
    }
  }
}
