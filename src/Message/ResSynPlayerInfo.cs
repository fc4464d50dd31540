/*
 * Describes a player's state for protobuf-net: role id, name, level, camp, hero, skin, bomb and
 * bomb level, one SelectItem, a list of rune ids and several flags. Required members are always
 * written. The optional members robot, wingId, decId, doubleExp and doubleGold carry a
 * DefaultValue, so a false or zero value is left off the wire and read back as that same default.
 * No member uses tag 2; the tags run 1, then 3 through 17.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using Microsoft.Win32.SafeHandles;

namespace Message
{
  [Serializable, ProtoContract(Name = @"ResSynPlayerInfo")]
  public class ResSynPlayerInfo : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Required string field, encoded as length-prefixed UTF-8 under tag 3.
    /// </summary>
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
    private int _camp;
    [ProtoMember(5, IsRequired = true, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
    public int camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    private int _heroId;
    [ProtoMember(6, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skinId;
    [ProtoMember(7, IsRequired = true, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
    public int skinId
    {
      get { return _skinId; }
      set { _skinId = value; }
    }
    private int _bombId;
    [ProtoMember(8, IsRequired = true, Name = @"bombId", DataFormat = DataFormat.TwosComplement)]
    public int bombId
    {
      get { return _bombId; }
      set { _bombId = value; }
    }
    private int _bombLevel;
    [ProtoMember(9, IsRequired = true, Name = @"bombLevel", DataFormat = DataFormat.TwosComplement)]
    public int bombLevel
    {
      get { return _bombLevel; }
      set { _bombLevel = value; }
    }
    /// <summary>
    /// Nested SelectItem message under required tag 10, holding an item id and a count.
    /// </summary>
    private SelectItem _items;
    [ProtoMember(10, IsRequired = true, Name = @"items", DataFormat = DataFormat.Default)]
    public SelectItem items
    {
      get { return _items; }
      set { _items = value; }
    }
    /// <summary>
    /// Optional with a default of false. The field initializer and the DefaultValue attribute must
    /// agree, because a missing tag leaves the initializer's value in place.
    /// </summary>
    private bool _robot = default(bool);
    [ProtoMember(11, IsRequired = false, Name = @"robot", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool robot
    {
      get { return _robot; }
      set { _robot = value; }
    }
    /// <summary>
    /// Optional ints: zero is not sent, and any other value is.
    /// </summary>
    private int _wingId = default(int);
    [ProtoMember(12, IsRequired = false, Name = @"wingId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int wingId
    {
      get { return _wingId; }
      set { _wingId = value; }
    }
    private int _decId = default(int);
    [ProtoMember(13, IsRequired = false, Name = @"decId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int decId
    {
      get { return _decId; }
      set { _decId = value; }
    }
    /// <summary>
    /// Repeated int at tag 14, not marked as packed, so each rune id is written with its own tag;
    /// the list is not null and starts empty.
    /// </summary>
    private readonly List<int> _runeIds = new List<int>();
    [ProtoMember(14, Name = @"runeIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> runeIds
    {
      get { return _runeIds; }
    }
    /// <summary>
    /// Required, unlike the optional fields around it, so zero is written explicitly.
    /// </summary>
    private int _pveRemain;
    [ProtoMember(15, IsRequired = true, Name = @"pveRemain", DataFormat = DataFormat.TwosComplement)]
    public int pveRemain
    {
      get { return _pveRemain; }
      set { _pveRemain = value; }
    }
    /// <summary>
    /// doubleExp and doubleGold follow the same optional rule as robot: true is written and false
    /// is omitted.
    /// </summary>
    private bool _doubleExp = default(bool);
    [ProtoMember(16, IsRequired = false, Name = @"doubleExp", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool doubleExp
    {
      get { return _doubleExp; }
      set { _doubleExp = value; }
    }
    private bool _doubleGold = default(bool);
    [ProtoMember(17, IsRequired = false, Name = @"doubleGold", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool doubleGold
    {
      get { return _doubleGold; }
      set { _doubleGold = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Message number 101406, kept as a nested enum constant.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 101406)]
      eMsgID = 101406
    }

  }
    
}
