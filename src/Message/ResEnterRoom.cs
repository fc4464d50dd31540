/*
 * Response message listing a room id and the roles in it. The roles field is a repeated list of
 * EnterRole records, each encoded as a nested message under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ResEnterRoom")]
  public class ResEnterRoom : IExtensible
  {
    private long _roomId;
    [ProtoMember(1, IsRequired = true, Name = @"roomId", DataFormat = DataFormat.TwosComplement)]
    public long roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    /// <summary>
    /// Getter-only list that exists from construction, so callers add to it rather than assign it;
    /// an empty list writes nothing for tag 2.
    /// </summary>
    private readonly List<EnterRole> _roles = new List<EnterRole>();
    [ProtoMember(2, Name = @"roles", DataFormat = DataFormat.Default)]
    public List<EnterRole> roles
    {
      get { return _roles; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Message number 101405, kept as a nested enum constant.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 101405)]
      eMsgID = 101405
    }

  }
    
}
