/*
 * Declares no data fields of its own, so receiving message 102105 is the whole signal. Any fields
 * the peer adds are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// An item appeared on the map.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResCreateItem")]
  public class ResCreateItem : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102105)]
      eMsgID = 102105
    }
  }
}
