/*
 * Carries the signature text in required field 1 of a protobuf-net contract.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The new signature.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResChangePlayerSignature")]
  public class ResChangePlayerSignature : IExtensible
  {
    /// <summary>
    /// Starts as null rather than empty. The field number and contract name must match the peer's
    /// schema, or the text is not read into this property.
    /// </summary>
    private string _content;
    [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117103)]
      eMsgID = 117103
    }
  }
}
