/*
 * Sends one required int headId as field 1, encoded as a plain varint. The message id is in the
 * nested MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Use a built-in head.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqChangeHeadId")]
  public class ReqChangeHeadId : IExtensible
  {
    private int _headId;
    [ProtoMember(1, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    public int headId
    {
      get { return _headId; }
      set { _headId = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Created on the first call with createIfMissing true; until then it can stay null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117210)]
      eMsgID = 117210
    }
  }
}
