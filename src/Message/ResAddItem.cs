/*
 * Updates one bag grid: its long id, the item's modelId, the count and an isNew flag, all required
 * fields so each is written on every send.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A bag grid was added (isNew) or its count changed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResAddItem")]
  public class ResAddItem : IExtensible
  {
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// modelId and count are int varints under tags 2 and 3, while id is the wider long under tag
    /// 1.
    /// </summary>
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
    /// <summary>
    /// isNew tells apart a grid that did not exist before from one whose count changed; as a
    /// required bool it is written even when false.
    /// </summary>
    private bool _isNew;
    [ProtoMember(4, IsRequired = true, Name = @"isNew", DataFormat = DataFormat.Default)]
    public bool isNew
    {
      get { return _isNew; }
      set { _isNew = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 105103)]
      eMsgID = 105103
    }
  }
}
