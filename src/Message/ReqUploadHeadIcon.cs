/*
 * Sends one string, headUrl, as the required length-prefixed field 1 naming the uploaded picture
 * to use as the head.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Use an uploaded picture as head.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqUploadHeadIcon")]
  public class ReqUploadHeadIcon : IExtensible
  {
    private string _headUrl;
    [ProtoMember(1, IsRequired = true, Name = @"headUrl", DataFormat = DataFormat.Default)]
    public string headUrl
    {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    /// <summary>
    /// Stays null until something calls GetExtensionObject with createIfMissing true, as the
    /// deserializer does on meeting an undeclared field.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117208)]
      eMsgID = 117208
    }
  }
}
