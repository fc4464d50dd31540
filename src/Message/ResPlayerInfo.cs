/*
 * Holds the player's profile as a protobuf-net message of twenty members: ids, name, level,
 * currencies, head data, server data and state flags. Seventeen are required and are written even
 * at their default, while voice, headUrl and sign are optional. The two optional strings start as
 * empty and carry DefaultValue(""), so an empty value is not sent and a missing one reads back as
 * empty. voice starts as null instead.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The player's profile, sent after login or role creation.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResPlayerInfo")]
  public class ResPlayerInfo : IExtensible
  {
    /// <summary>
    /// The required longs and ints below use TwosComplement varints: small positive values are
    /// short, but any negative one takes ten bytes.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Starts as null, unlike headUrl and sign, because it has no initializer or DefaultValue.
    /// </summary>
    private string _userId;
    [ProtoMember(2, IsRequired = true, Name = @"userId", DataFormat = DataFormat.Default)]
    public string userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private string _name;
    [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level;
    [ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// diamond, gold and rmb are longs, so balances beyond the int range still fit.
    /// </summary>
    private long _diamond;
    [ProtoMember(5, IsRequired = true, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
    public long diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private long _gold;
    [ProtoMember(6, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
    public long gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private long _rmb;
    [ProtoMember(7, IsRequired = true, Name = @"rmb", DataFormat = DataFormat.TwosComplement)]
    public long rmb
    {
      get { return _rmb; }
      set { _rmb = value; }
    }
    private int _headId;
    [ProtoMember(8, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    public int headId
    {
      get { return _headId; }
      set { _headId = value; }
    }
    private int _exp;
    [ProtoMember(9, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Optional bytes field at tag 10; when null it is not written, and when it is absent on the
    /// wire it stays null after reading.
    /// </summary>
    private byte[] _voice = null;
    [ProtoMember(10, IsRequired = false, Name = @"voice", DataFormat = DataFormat.Default)]
    public byte[] voice
    {
      get { return _voice; }
      set { _voice = value; }
    }
    /// <summary>
    /// The "" initializer must match DefaultValue(""): a value equal to the default is skipped when
    /// writing, and the initializer is what a reader sees when the tag is missing.
    /// </summary>
    private string _headUrl = "";
    [ProtoMember(11, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default), DefaultValue("")]
    public string headUrl
    {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    /// <summary>
    /// Same rule as headUrl: an empty sign is not sent and reads back as empty.
    /// </summary>
    private string _sign = "";
    [ProtoMember(12, IsRequired = false, Name = @"sign", DataFormat = DataFormat.Default), DefaultValue("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private int _headType;
    [ProtoMember(13, IsRequired = true, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    public int headType
    {
      get { return _headType; }
      set { _headType = value; }
    }
    private long _mwsp;
    [ProtoMember(14, IsRequired = true, Name = @"mwsp", DataFormat = DataFormat.TwosComplement)]
    public long mwsp
    {
      get { return _mwsp; }
      set { _mwsp = value; }
    }
    private int _serverId;
    [ProtoMember(15, IsRequired = true, Name = @"serverId", DataFormat = DataFormat.TwosComplement)]
    public int serverId
    {
      get { return _serverId; }
      set { _serverId = value; }
    }
    private string _serverName;
    [ProtoMember(16, IsRequired = true, Name = @"serverName", DataFormat = DataFormat.Default)]
    public string serverName
    {
      get { return _serverName; }
      set { _serverName = value; }
    }
    /// <summary>
    /// createTime is an int, not a long, so it holds values only up to 2,147,483,647.
    /// </summary>
    private int _createTime;
    [ProtoMember(17, IsRequired = true, Name = @"createTime", DataFormat = DataFormat.TwosComplement)]
    public int createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }
    /// <summary>
    /// Bools use the default varint format, so true is sent as 1 and false as 0; because the field
    /// is required, false is still written.
    /// </summary>
    private bool _guideOver;
    [ProtoMember(18, IsRequired = true, Name = @"guideOver", DataFormat = DataFormat.Default)]
    public bool guideOver
    {
      get { return _guideOver; }
      set { _guideOver = value; }
    }
    private bool _create;
    [ProtoMember(19, IsRequired = true, Name = @"create", DataFormat = DataFormat.Default)]
    public bool create
    {
      get { return _create; }
      set { _create = value; }
    }
    /// <summary>
    /// An int state, not a bool, so it can carry more than two values.
    /// </summary>
    private int _reConnectState;
    [ProtoMember(20, IsRequired = true, Name = @"reConnectState", DataFormat = DataFormat.TwosComplement)]
    public int reConnectState
    {
      get { return _reConnectState; }
      set { _reConnectState = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 100101)]
      eMsgID = 100101
    }
  }
}
