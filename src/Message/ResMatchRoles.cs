/*
 * Describes a made match for protobuf-net. It has a required integer fight type at tag 1 and a
 * repeated list of MatchRole at tag 2. Unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The match is made: its fight type and roles.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResMatchRoles")]
  public class ResMatchRoles : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Get-only and created once, so never null; deserializing appends to it, and an empty list
    /// writes nothing for tag 2.
    /// </summary>
    private readonly List<MatchRole> _roles = new List<MatchRole>();
    [ProtoMember(2, Name = @"roles", DataFormat = DataFormat.Default)]
    public List<MatchRole> roles
    {
      get { return _roles; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 103101)]
      eMsgID = 103101
    }
  }
}
