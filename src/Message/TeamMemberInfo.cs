/*
 * Describes one team member as a nested protobuf-net message, used inside ResTeamInfo and
 * ResTeamInvite. Six of its seven fields are required. userHead is the only optional one, and it
 * falls back to an empty string. Strings are written as UTF-8 length-prefixed fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A team member.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TeamMemberInfo")]
  public class TeamMemberInfo : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _name;
    /// <summary>
    /// Required string under field 2. Other members are numeric or bool.
    /// </summary>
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
    private int _headIcon;
    /// <summary>
    /// headIcon and headType are plain ints whose meaning is defined outside this class.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"headIcon", DataFormat = DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon; }
      set { _headIcon = value; }
    }
    private int _headType;
    [ProtoMember(5, IsRequired = true, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    public int headType
    {
      get { return _headType; }
      set { _headType = value; }
    }
    /// <summary>
    /// Optional field 6. protobuf-net skips writing it when it equals the DefaultValue "". The
    /// initializer is also "", so a missing field reads back as "" rather than null. Keep the
    /// initializer and the DefaultValue equal, or an absent field and an empty string will decode
    /// differently.
    /// </summary>
    private string _userHead = "";
    [ProtoMember(6, IsRequired = false, Name = @"userHead", DataFormat = DataFormat.Default), DefaultValue("")]
    public string userHead
    {
      get { return _userHead; }
      set { _userHead = value; }
    }
    private bool _isLeader;
    /// <summary>
    /// Required bool, so false is sent explicitly for members who are not the leader.
    /// </summary>
    [ProtoMember(7, IsRequired = true, Name = @"isLeader", DataFormat = DataFormat.Default)]
    public bool isLeader
    {
      get { return _isLeader; }
      set { _isLeader = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
