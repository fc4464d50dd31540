/*
 * Carries the new name as required string field 1, sent as length-prefixed UTF-8. The nested MsgID
 * enum supplies the message id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Rename the player.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqChangePlayerName")]
  public class ReqChangePlayerName : IExtensible
  {
    private string _name;
    [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Nested, so every message class exposes its id under the same name, MsgID.eMsgID.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117202)]
      eMsgID = 117202
    }
  }
}
