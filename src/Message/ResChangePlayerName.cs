/*
 * Carries the player's name as a required string in field 1 of a protobuf-net contract.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The new name.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResChangePlayerName")]
  public class ResChangePlayerName : IExtensible
  {
    /// <summary>
    /// Has no initializer, so a fresh instance holds null until a value is assigned or
    /// deserialized, unlike the optional strings elsewhere that start empty.
    /// </summary>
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

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117102)]
      eMsgID = 117102
    }
  }
}
