/*
 * Carries one role's end-of-battle record as a protobuf-net contract: identity and look (role id,
 * name, level, hero, skin, optional wing), the counters the battle produced, a float score, and a
 * repeated list of nested item entries for the reward. Serialization reads and writes through the
 * public properties and keys each value by its ProtoMember number, so those numbers fix the wire
 * layout, not the property names or their order. Both the outer class and the nested item type
 * keep an extension object, so fields they do not declare survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One role's end-of-battle statistics and reward.
  /// </summary>
  [Serializable, ProtoContract(Name = @"BattleRoleInfo")]
  public class BattleRoleInfo : IExtensible
  {
    /// <summary>
    /// A rewarded item.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleItemInfo")]
    public class BattleItemInfo : IExtensible
    {
      /// <summary>
      /// The field numbers 1 and 2 belong to the nested item contract alone and do not clash with
      /// the outer class's own fields 1 and 2.
      /// </summary>
      private int _itemId;
      [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }
      private int _count;
      [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
      public int count
      {
        get { return _count; }
        set { _count = value; }
      }
      /// <summary>
      /// Stores wire fields whose numbers this class does not declare; protobuf-net creates it only
      /// when asked with createIfMissing true, and leaves it null until then.
      /// </summary>
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Written as a varint (TwosComplement), so a negative id is still carried but takes ten bytes
    /// on the wire.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _name;
    [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level;
    [ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _heroId;
    [ProtoMember(4, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skinId;
    [ProtoMember(5, IsRequired = true, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
    public int skinId
    {
      get { return _skinId; }
      set { _skinId = value; }
    }
    /// <summary>
    /// Optional with default 0: a wingId of 0 is left off the wire, and a message without field 6
    /// reads back as 0, so "no wing" and id 0 cannot be told apart.
    /// </summary>
    private int _wingId = default(int);
    [ProtoMember(6, IsRequired = false, Name = @"wingId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int wingId
    {
      get { return _wingId; }
      set { _wingId = value; }
    }
    /// <summary>
    /// Fields 7 to 11 are required counters, and IsRequired makes protobuf-net write each of them
    /// even when it is 0.
    /// </summary>
    private int _touchCount;
    [ProtoMember(7, IsRequired = true, Name = @"touchCount", DataFormat = DataFormat.TwosComplement)]
    public int touchCount
    {
      get { return _touchCount; }
      set { _touchCount = value; }
    }
    private int _helpCount;
    [ProtoMember(8, IsRequired = true, Name = @"helpCount", DataFormat = DataFormat.TwosComplement)]
    public int helpCount
    {
      get { return _helpCount; }
      set { _helpCount = value; }
    }
    private int _lockCount;
    [ProtoMember(9, IsRequired = true, Name = @"lockCount", DataFormat = DataFormat.TwosComplement)]
    public int lockCount
    {
      get { return _lockCount; }
      set { _lockCount = value; }
    }
    private int _unLockCount;
    [ProtoMember(10, IsRequired = true, Name = @"unLockCount", DataFormat = DataFormat.TwosComplement)]
    public int unLockCount
    {
      get { return _unLockCount; }
      set { _unLockCount = value; }
    }
    private int _busyCount;
    [ProtoMember(11, IsRequired = true, Name = @"busyCount", DataFormat = DataFormat.TwosComplement)]
    public int busyCount
    {
      get { return _busyCount; }
      set { _busyCount = value; }
    }
    /// <summary>
    /// FixedSize sends the float as a fixed 4-byte field instead of a varint.
    /// </summary>
    private float _mvpScore;
    [ProtoMember(12, IsRequired = true, Name = @"mvpScore", DataFormat = DataFormat.FixedSize)]
    public float mvpScore
    {
      get { return _mvpScore; }
      set { _mvpScore = value; }
    }
    /// <summary>
    /// The list is readonly with no setter, so deserialization appends into this instance, and
    /// merging into an existing object adds to entries already there. Each entry goes out as its
    /// own field 13 record, in list order.
    /// </summary>
    private readonly List<BattleItemInfo> _reward = new List<BattleItemInfo>();
    [ProtoMember(13, Name = @"reward", DataFormat = DataFormat.Default)]
    public List<BattleItemInfo> reward
    {
      get { return _reward; }
    }
    /// <summary>
    /// This is the outer class's own unknown-field store, kept apart from the one in each nested
    /// item.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
