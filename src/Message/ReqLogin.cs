/*
 * Carries two required strings, userId as field 1 and token as field 2, both written as
 * length-prefixed UTF-8. The nested MsgID enum holds the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Login request with the account id and the login server's token; answered by ResPlayerInfo.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqLogin")]
  public class ReqLogin : IExtensible
  {
    private string _userId;
    [ProtoMember(1, IsRequired = true, Name = @"userId", DataFormat = DataFormat.Default)]
    public string userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private string _token;
    /// <summary>
    /// Both strings are required, so each one is written even when it is empty.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Each message class nests its own MsgID, so the id travels with the type.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100201)]
      eMsgID = 100201
    }
  }
}
