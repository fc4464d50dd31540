/*
 * Response message with one required 64-bit id under tag 1, written even when it is zero.
 */
using System;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ResCheckReConnect")]
  public class ResCheckReConnect : IExtensible
  {
    private long _roleid;
    [ProtoMember(1, IsRequired = true, Name = @"roleid", DataFormat = DataFormat.TwosComplement)]
    public long roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Message number 101410, kept as an enum constant on the type.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 101410)]
      eMsgID = 101410
    }

  }
    
}
