/*
 * Describes one role on the ready screen as a protobuf-net contract: identity and level, side, the
 * picked hero and skin, and two optional fields for an item and a ready flag. The required fields
 * are always written, while itemId and ready are omitted whenever they hold their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role in the ready screen with the hero it picked.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MatchRole")]
  public class MatchRole : IExtensible
  {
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
    /// <summary>
    /// camp is a required int, and this type puts no range on it.
    /// </summary>
    private int _camp;
    [ProtoMember(4, IsRequired = true, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
    public int camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    private int _heroId;
    [ProtoMember(5, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skinId;
    [ProtoMember(6, IsRequired = true, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
    public int skinId
    {
      get { return _skinId; }
      set { _skinId = value; }
    }
    /// <summary>
    /// Optional with default 0: an itemId of 0 is not written, and a message without field 7 reads
    /// back as 0, so "no item" and item id 0 look the same.
    /// </summary>
    private int _itemId = default(int);
    [ProtoMember(7, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// Optional with default false: only a true ready flag appears on the wire, and an absent field
    /// reads back as false.
    /// </summary>
    private bool _ready = default(bool);
    [ProtoMember(8, IsRequired = false, Name = @"ready", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
    public bool ready
    {
      get { return _ready; }
      set { _ready = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
