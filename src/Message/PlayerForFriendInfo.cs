/*
 * Describes one player entry in the friend lists as a protobuf-net contract: role id, name, level,
 * sex, state, rank value and head icon data, plus two optional strings. The eight required fields
 * are always written, while userHead and recent default to an empty string and are left off the
 * wire while empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A player in the friend lists.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PlayerForFriendInfo")]
  public class PlayerForFriendInfo : IExtensible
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
    /// sex and state are plain ints, and this type assigns no meaning or range to their values.
    /// </summary>
    private int _sex;
    [ProtoMember(4, IsRequired = true, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    public int sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    private int _state;
    [ProtoMember(5, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _rankValue;
    [ProtoMember(6, IsRequired = true, Name = @"rankValue", DataFormat = DataFormat.TwosComplement)]
    public int rankValue
    {
      get { return _rankValue; }
      set { _rankValue = value; }
    }
    /// <summary>
    /// headIcon is an int id while userHead is a string, and both can be set in the same record.
    /// </summary>
    private int _headIcon;
    [ProtoMember(7, IsRequired = true, Name = @"headIcon", DataFormat = DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon; }
      set { _headIcon = value; }
    }
    private int _headType;
    [ProtoMember(8, IsRequired = true, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    public int headType
    {
      get { return _headType; }
      set { _headType = value; }
    }
    /// <summary>
    /// userHead and recent start as empty strings rather than null, so a record read without field
    /// 9 or 10 gives an empty string for that property.
    /// </summary>
    private string _userHead = "";
    [ProtoMember(9, IsRequired = false, Name = @"userHead", DataFormat = DataFormat.Default), DefaultValue("")]
    public string userHead
    {
      get { return _userHead; }
      set { _userHead = value; }
    }
    private string _recent = "";
    [ProtoMember(10, IsRequired = false, Name = @"recent", DataFormat = DataFormat.Default), DefaultValue("")]
    public string recent
    {
      get { return _recent; }
      set { _recent = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
