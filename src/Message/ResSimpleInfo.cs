/*
 * Describes a player found by id as a protobuf-net message of eight members: six required members
 * and two optional strings, headUrl and region. The optional strings start as empty and carry
 * DefaultValue(""), so empty values are not sent and a missing tag reads back as empty. Unknown
 * tags are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A player found by id.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSimpleInfo")]
  public class ResSimpleInfo : IExtensible
  {
    /// <summary>
    /// Tag numbers differ from ResPlayerInfo: name is tag 2 here but tag 3 there, so one body must
    /// not be decoded as the other.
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
    private int _sex;
    [ProtoMember(4, IsRequired = true, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    public int sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    private int _headId;
    [ProtoMember(5, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    public int headId
    {
      get { return _headId; }
      set { _headId = value; }
    }
    private int _headType;
    [ProtoMember(6, IsRequired = true, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    public int headType
    {
      get { return _headType; }
      set { _headType = value; }
    }
    /// <summary>
    /// Empty is the default: an empty headUrl is skipped when writing and restored by the
    /// initializer when reading.
    /// </summary>
    private string _headUrl = "";
    [ProtoMember(7, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default), DefaultValue("")]
    public string headUrl
    {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    /// <summary>
    /// region follows the same rule as headUrl.
    /// </summary>
    private string _region = "";
    [ProtoMember(8, IsRequired = false, Name = @"region", DataFormat = DataFormat.Default), DefaultValue("")]
    public string region
    {
      get { return _region; }
      set { _region = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117109)]
      eMsgID = 117109
    }
  }
}
