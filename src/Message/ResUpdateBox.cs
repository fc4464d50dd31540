/*
 * Carries one BoxInfo as a protobuf-net message. The message has no fields beyond that box and the
 * preserved unknown data.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A stocked box's count changed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdateBox")]
  public class ResUpdateBox : IExtensible
  {
    private BoxInfo _box;
    /// <summary>
    /// Required nested message under field 1, so the box entry is always present in the encoded
    /// bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"box", DataFormat = DataFormat.Default)]
    public BoxInfo box
    {
      get { return _box; }
      set { _box = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 116106)]
      eMsgID = 116106
    }
  }
}
