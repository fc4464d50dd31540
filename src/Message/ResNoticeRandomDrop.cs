/*
 * Lists items dropped on the map as a repeated nested DropItem message. Each DropItem carries its
 * own id, an item id and a Vec3 position. The outer and the nested type each keep unknown tags in
 * their own extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Items dropped on the map from the supply plane.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResNoticeRandomDrop")]
  public class ResNoticeRandomDrop : IExtensible
  {
    /// <summary>
    /// One dropped item on a tile.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DropItem")]
    public class DropItem : IExtensible
    {
      /// <summary>
      /// Tag numbers restart at 1 inside the nested type, since each message has its own tag space;
      /// id identifies this drop and is separate from itemId.
      /// </summary>
      private long _id;
      [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
      public long id
      {
        get { return _id; }
        set { _id = value; }
      }
      private int _itemId;
      [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }
      private Vec3 _pos;
      [ProtoMember(3, IsRequired = true, Name = @"pos", DataFormat = DataFormat.Default)]
      public Vec3 pos
      {
        get { return _pos; }
        set { _pos = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Get-only and never null; an empty list writes nothing, and on deserialize each decoded
    /// DropItem is appended in wire order.
    /// </summary>
    private readonly List<DropItem> _drops = new List<DropItem>();
    [ProtoMember(1, Name = @"drops", DataFormat = DataFormat.Default)]
    public List<DropItem> drops
    {
      get { return _drops; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102127)]
      eMsgID = 102127
    }
  }
}
