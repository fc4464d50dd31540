/*
 * Request message pairing a 64-bit role id (tag 1) with an int model id (tag 2); both are required
 * and encoded as plain varints, where a negative value takes ten bytes.
 */
using System;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ReqDecRoleItem")]
  public class ReqDecRoleItem : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _modelId;
    [ProtoMember(2, IsRequired = true, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Message number 101308 kept as an enum member inside the class; changing it changes the id
    /// this type carries.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 101308)]
      eMsgID = 101308
    }

  }
    
}
