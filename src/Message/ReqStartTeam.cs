/*
 * Requests a team start with one bool, again, sent as field 1 and written even when false because
 * it is marked required.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Make a team (again after a battle).
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqStartTeam")]
  public class ReqStartTeam : IExtensible
  {
    private bool _again;
    [ProtoMember(1, IsRequired = true, Name = @"again", DataFormat = DataFormat.Default)]
    public bool again
    {
      get { return _again; }
      set { _again = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The nested enum exists only to give this message its number through eMsgID; it has no other
    /// members.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 115201)]
      eMsgID = 115201
    }
  }
}
