/*
 * Defines a room's award notice for protobuf-net: the room id, the winning camp and a repeated
 * list of per-role award records. Each AwardInfo holds one role's counters, an mvp flag and two
 * repeated lists of PickItemInfo item-count pairs, so PickItemInfo sits two levels below the top
 * message. Tags, not declaration order, decide the layout: data is tag 2 and winCamp is tag 3,
 * even though winCamp is declared first.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ReqNotifyAward")]
  public class ReqNotifyAward : IExtensible
  {
    private long _roomId;
    [ProtoMember(1, IsRequired = true, Name = @"roomId", DataFormat = DataFormat.TwosComplement)]
    public long roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    /// <summary>
    /// An item id with a count, used by both the reward and pickItems lists of AwardInfo; both
    /// fields are required.
    /// </summary>
    [ProtoContract(Name = @"PickItemInfo")]
    [Serializable]
    public class PickItemInfo : IExtensible
    {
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
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
      
    [ProtoContract(Name = @"AwardInfo")]
    [Serializable]
    public class AwardInfo : IExtensible
    {
      private long _roleId;
      [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
      public long roleId
      {
        get { return _roleId; }
        set { _roleId = value; }
      }
      /// <summary>
      /// Repeated tag 2 with only a getter: the list is created with the object and is not null.
      /// protobuf-net fills it by adding entries, so reading into an object that already has
      /// entries appends to them.
      /// </summary>
      private readonly List<Message.ReqNotifyAward.PickItemInfo> _reward = new List<Message.ReqNotifyAward.PickItemInfo>();
      [ProtoMember(2, Name = @"reward", DataFormat = DataFormat.Default)]
      public List<Message.ReqNotifyAward.PickItemInfo> reward
      {
        get { return _reward; }
      }
      private int _touchCount;
      /// <summary>
      /// Counters at tags 3 to 8 and 10 are required ints, so each is written even at zero;
      /// negative values would cost ten bytes as two's-complement varints.
      /// </summary>
      [ProtoMember(3, IsRequired = true, Name = @"touchCount", DataFormat = DataFormat.TwosComplement)]
      public int touchCount
      {
        get { return _touchCount; }
        set { _touchCount = value; }
      }
      private int _helpCount;
      [ProtoMember(4, IsRequired = true, Name = @"helpCount", DataFormat = DataFormat.TwosComplement)]
      public int helpCount
      {
        get { return _helpCount; }
        set { _helpCount = value; }
      }
      private int _useSkillCount;
      [ProtoMember(5, IsRequired = true, Name = @"useSkillCount", DataFormat = DataFormat.TwosComplement)]
      public int useSkillCount
      {
        get { return _useSkillCount; }
        set { _useSkillCount = value; }
      }
      private int _useItemCount;
      [ProtoMember(6, IsRequired = true, Name = @"useItemCount", DataFormat = DataFormat.TwosComplement)]
      public int useItemCount
      {
        get { return _useItemCount; }
        set { _useItemCount = value; }
      }
      private int _killCount;
      [ProtoMember(7, IsRequired = true, Name = @"killCount", DataFormat = DataFormat.TwosComplement)]
      public int killCount
      {
        get { return _killCount; }
        set { _killCount = value; }
      }
      private int _lockCount;
      [ProtoMember(8, IsRequired = true, Name = @"lockCount", DataFormat = DataFormat.TwosComplement)]
      public int lockCount
      {
        get { return _lockCount; }
        set { _lockCount = value; }
      }
      /// <summary>
      /// Second repeated PickItemInfo list at tag 9, kept separate from reward at tag 2, though
      /// both hold the same pair type.
      /// </summary>
      private readonly List<Message.ReqNotifyAward.PickItemInfo> _pickItems = new List<Message.ReqNotifyAward.PickItemInfo>();
      [ProtoMember(9, Name = @"pickItems", DataFormat = DataFormat.Default)]
      public List<Message.ReqNotifyAward.PickItemInfo> pickItems
      {
        get { return _pickItems; }
      }
      private int _destroyItemCount;
      [ProtoMember(10, IsRequired = true, Name = @"destroyItemCount", DataFormat = DataFormat.TwosComplement)]
      public int destroyItemCount
      {
        get { return _destroyItemCount; }
        set { _destroyItemCount = value; }
      }
      private bool _mvp;
      /// <summary>
      /// Required bool, written on every serialization whether it is true or false.
      /// </summary>
      [ProtoMember(11, IsRequired = true, Name = @"mvp", DataFormat = DataFormat.Default)]
      public bool mvp
      {
        get { return _mvp; }
        set { _mvp = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
      
    /// <summary>
    /// Declared after the nested types but still tag 3 of the outer message; moving the declaration
    /// does not change the wire format.
    /// </summary>
    private int _winCamp;
    [ProtoMember(3, IsRequired = true, Name = @"winCamp", DataFormat = DataFormat.TwosComplement)]
    public int winCamp
    {
      get { return _winCamp; }
      set { _winCamp = value; }
    }
    /// <summary>
    /// One AwardInfo per entry at tag 2; like the inner lists, it is getter-only and starts empty
    /// rather than null.
    /// </summary>
    private readonly List<ReqNotifyAward.AwardInfo> _data = new List<ReqNotifyAward.AwardInfo>();
    [ProtoMember(2, Name = @"data", DataFormat = DataFormat.Default)]
    public List<ReqNotifyAward.AwardInfo> data
    {
      get { return _data; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Message number 101309, kept as a nested enum constant.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 101309)]
      eMsgID = 101309
    }

  }
    
}
