/*
 * Describes one player's profile as a protobuf-net contract: identity, level, sex, signature,
 * head, a voice blob and battle counters, numbered 1 to 16. Most fields are required and always
 * written. sign, headUrl and voice are optional and left off the wire when they hold their
 * defaults. Unknown fields received are kept in the extension object, so a re-serialized copy
 * still carries them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A player's profile and battle totals.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResLookPlayerInfo")]
  public class ResLookPlayerInfo : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Required and with no initializer, so it starts null on a new instance, unlike sign and
    /// headUrl, which start empty.
    /// </summary>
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
    /// <summary>
    /// Optional with a default of empty string. An empty signature is not written, and a missing
    /// field 5 reads back as empty, not null.
    /// </summary>
    private string _sign = "";
    [ProtoMember(5, IsRequired = false, Name = @"sign", DataFormat = DataFormat.Default), DefaultValue("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private int _headId;
    [ProtoMember(6, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    public int headId
    {
      get { return _headId; }
      set { _headId = value; }
    }
    /// <summary>
    /// headId, headType and headUrl are separate fields, and nothing in this type ties one to
    /// another. The reader has to decide from headType which of them applies.
    /// </summary>
    private int _headType;
    [ProtoMember(7, IsRequired = true, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    public int headType
    {
      get { return _headType; }
      set { _headType = value; }
    }
    /// <summary>
    /// Optional like sign: it is left out when empty and reads back as empty when absent.
    /// </summary>
    private string _headUrl = "";
    [ProtoMember(8, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default), DefaultValue("")]
    public string headUrl
    {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    /// <summary>
    /// Starts null and has no DefaultValue. A null array is left off the wire and a missing field 9
    /// keeps it null, so readers get null when no voice was sent.
    /// </summary>
    private byte[] _voice = null;
    [ProtoMember(9, IsRequired = false, Name = @"voice", DataFormat = DataFormat.Default)]
    public byte[] voice
    {
      get { return _voice; }
      set { _voice = value; }
    }
    /// <summary>
    /// friends and becareds are plain ints here, not the player lists that ResFriendInfo carries.
    /// </summary>
    private int _friends;
    [ProtoMember(10, IsRequired = true, Name = @"friends", DataFormat = DataFormat.TwosComplement)]
    public int friends
    {
      get { return _friends; }
      set { _friends = value; }
    }
    private int _becareds;
    [ProtoMember(11, IsRequired = true, Name = @"becareds", DataFormat = DataFormat.TwosComplement)]
    public int becareds
    {
      get { return _becareds; }
      set { _becareds = value; }
    }
    /// <summary>
    /// Fields 12 to 16 are all required ints, so a player with no battles still gets explicit zeros
    /// on the wire.
    /// </summary>
    private int _totalCount;
    [ProtoMember(12, IsRequired = true, Name = @"totalCount", DataFormat = DataFormat.TwosComplement)]
    public int totalCount
    {
      get { return _totalCount; }
      set { _totalCount = value; }
    }
    /// <summary>
    /// Carried as a whole number; its scale is not stated in this type.
    /// </summary>
    private int _winRate;
    [ProtoMember(13, IsRequired = true, Name = @"winRate", DataFormat = DataFormat.TwosComplement)]
    public int winRate
    {
      get { return _winRate; }
      set { _winRate = value; }
    }
    private int _mvp;
    [ProtoMember(14, IsRequired = true, Name = @"mvp", DataFormat = DataFormat.TwosComplement)]
    public int mvp
    {
      get { return _mvp; }
      set { _mvp = value; }
    }
    private int _help;
    [ProtoMember(15, IsRequired = true, Name = @"help", DataFormat = DataFormat.TwosComplement)]
    public int help
    {
      get { return _help; }
      set { _help = value; }
    }
    private int _ace;
    [ProtoMember(16, IsRequired = true, Name = @"ace", DataFormat = DataFormat.TwosComplement)]
    public int ace
    {
      get { return _ace; }
      set { _ace = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117101)]
      eMsgID = 117101
    }
  }
}
