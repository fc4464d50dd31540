/*
 * Carries two required strings, name as field 1 and userId as field 2, both as length-prefixed
 * UTF-8. The nested MsgID enum holds the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Create-role request; answered by ResPlayerInfo or ResCreateFail.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqCreate")]
  public class ReqCreate : IExtensible
  {
    private string _name;
    [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _userId;
    /// <summary>
    /// The field numbers fix the wire layout, not the order of the properties. Renumbering would
    /// break any peer that reads tag 2 as userId.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"userId", DataFormat = DataFormat.Default)]
    public string userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100202)]
      eMsgID = 100202
    }
  }
}
