/*
 * Submits a gift code as one required string, field 1, written as length-prefixed UTF-8; the MsgID
 * enum gives the message number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Redeem a gift code.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqUseCode")]
  public class ReqUseCode : IExtensible
  {
    /// <summary>
    /// The code text goes out exactly as set; nothing here trims or checks it.
    /// </summary>
    private string _code;
    [ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.Default)]
    public string code
    {
      get { return _code; }
      set { _code = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117211)]
      eMsgID = 117211
    }
  }
}
