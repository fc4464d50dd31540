/*
 * Request message carrying a role id and an int state, serialized by protobuf-net; both fields are
 * required, so a zero value is still written under its tag.
 */
using System;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ReqCheckReConnect")]
  public class ReqCheckReConnect : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _state;
    [ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Nested enum holding this message's number, 101310, so the id travels with the type rather
    /// than as a loose constant.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 101310)]
      eMsgID = 101310
    }

  }
    
}
