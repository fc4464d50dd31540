/*
 * Describes one mail attachment as three required varint fields of a protobuf-net contract: a
 * kind, a model id and a count.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One attached thing, typed as ResBagAddItemShow.ShowItem.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MailItem")]
  public class MailItem : IExtensible
  {
    /// <summary>
    /// type is a plain int rather than an enum, so this contract accepts any value, including
    /// values with no ShowItem meaning, and writes it even when it is 0.
    /// </summary>
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _modelId;
    [ProtoMember(2, IsRequired = true, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private int _count;
    [ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
