/*
 * Request message with an int state under tag 1 and a room id under tag 2; the tag numbers, not
 * the order of the properties, fix the wire layout.
 */
using System;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ReqEnterRoom")]
  public class ReqEnterRoom : IExtensible
  {
    private int _state;
    [ProtoMember(1, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private long _roomId;
    [ProtoMember(2, IsRequired = true, Name = @"roomId", DataFormat = DataFormat.TwosComplement)]
    public long roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Message number 101305 for this request, kept as a nested enum member on the class.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 101305)]
      eMsgID = 101305
    }

  }
    
}
