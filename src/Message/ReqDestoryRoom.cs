/*
 * Request message naming a single room by its 64-bit id under required tag 1, serialized through
 * protobuf-net.
 */
using System;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ReqDestoryRoom")]
  public class ReqDestoryRoom : IExtensible
  {
    private long _roomId;
    [ProtoMember(1, IsRequired = true, Name = @"roomId", DataFormat = DataFormat.TwosComplement)]
    public long roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Carries this message's number, 101304, as an enum constant on the type, so the id stays with
    /// the class.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 101304)]
      eMsgID = 101304
    }

  }
    
}
