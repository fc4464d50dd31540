/*
 * Describes one role entering a room as a protobuf-net contract. It holds a 64-bit role id under
 * tag 1 and an int hero id under tag 2. Both fields are required, so each is written even when its
 * value is zero.
 */
using System;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"EnterRole")]
  public class EnterRole : IExtensible
  {
    private long _roleId;
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    [ProtoMember(2, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// Keeps any fields read from the wire that match no member here, so writing the object back
    /// out does not drop them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}
