/*
 * Lists gained things for display: a top-level int type selecting the view and a repeated list of
 * nested ShowItem messages, each a kind, a modelId and a count. ShowItem is its own protobuf
 * contract with its own extension store, so each entry is an embedded message under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Items gained to show; type 0 opens the item list, 1 the box reward.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBagAddItemShow")]
  public class ResBagAddItemShow : IExtensible
  {
    /// <summary>
    /// One gained thing; type 0 item, 1 exp, 2 currency, 3 hero, 4 skin, 5 decoration, 6 bubble, 7 wing, 8 rune.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShowItem")]
    public class ShowItem : IExtensible
    {
      /// <summary>
      /// type inside ShowItem is a plain int, so codes past 8 decode without error; nothing in this
      /// class validates them.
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

    /// <summary>
    /// This outer type is tag 1 of the outer message and is independent of each ShowItem's type,
    /// which reuses tag 1 only within its own message.
    /// </summary>
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Readonly and always present; entries are appended during decoding, and an empty list writes
    /// no tag 2 at all.
    /// </summary>
    private readonly List<ShowItem> _items = new List<ShowItem>();
    [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
    public List<ShowItem> items
    {
      get { return _items; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 105106)]
      eMsgID = 105106
    }
  }
}
