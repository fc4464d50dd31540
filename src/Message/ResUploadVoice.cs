/*
 * Holds a single yes-or-no result as a protobuf-net message. The result is required, so false is
 * sent as 0 and not left out.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Whether the voice was stored.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUploadVoice")]
  public class ResUploadVoice : IExtensible
  {
    private bool _result;
    /// <summary>
    /// Encoded as a varint under field 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
    public bool result
    {
      get { return _result; }
      set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117105)]
      eMsgID = 117105
    }
  }
}
