/*
 * Carries the voice introduction as raw bytes in one required field, sent length-prefixed with no
 * encoding of its own applied.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Upload the voice introduction.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqUploadVoice")]
  public class ReqUploadVoice : IExtensible
  {
    /// <summary>
    /// The setter stores the array reference as given, so changing the array after assignment
    /// changes what gets serialized.
    /// </summary>
    private byte[] _voice;
    [ProtoMember(1, IsRequired = true, Name = @"voice", DataFormat = DataFormat.Default)]
    public byte[] voice
    {
      get { return _voice; }
      set { _voice = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117205)]
      eMsgID = 117205
    }
  }
}
