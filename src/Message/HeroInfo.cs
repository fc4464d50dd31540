/*
 * Describes one hero a player holds as a protobuf-net contract: its progress (level, exp,
 * remaining time), the ids of the look and bubble it uses, two flags, and a repeated list of
 * nested hole/rune pairs. Every scalar field is required and therefore always written, and the
 * list is written as one record per entry. The outer class and the nested pair each keep their own
 * extension object for fields they do not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One hero the player holds, with its level, equipment and rune page.
  /// </summary>
  [Serializable, ProtoContract(Name = @"HeroInfo")]
  public class HeroInfo : IExtensible
  {
    /// <summary>
    /// A rune fitted in a rune page hole.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SuneObj")]
    public class SuneObj : IExtensible
    {
      /// <summary>
      /// Each pair ties a hole to the rune fitted in it, and nothing here prevents two entries from
      /// naming the same hole id.
      /// </summary>
      private int _holeId;
      [ProtoMember(1, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
      public int holeId
      {
        get { return _holeId; }
        set { _holeId = value; }
      }
      private int _suneId;
      [ProtoMember(2, IsRequired = true, Name = @"suneId", DataFormat = DataFormat.TwosComplement)]
      public int suneId
      {
        get { return _suneId; }
        set { _suneId = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp;
    [ProtoMember(3, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _reminTime;
    [ProtoMember(4, IsRequired = true, Name = @"reminTime", DataFormat = DataFormat.TwosComplement)]
    public int reminTime
    {
      get { return _reminTime; }
      set { _reminTime = value; }
    }
    private int _skinId;
    [ProtoMember(5, IsRequired = true, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
    public int skinId
    {
      get { return _skinId; }
      set { _skinId = value; }
    }
    /// <summary>
    /// BattleRoleInfo.wingId is optional with default 0, but this wingId is required, so it is
    /// written even when it is 0.
    /// </summary>
    private int _wingId;
    [ProtoMember(6, IsRequired = true, Name = @"wingId", DataFormat = DataFormat.TwosComplement)]
    public int wingId
    {
      get { return _wingId; }
      set { _wingId = value; }
    }
    private int _decorateId;
    [ProtoMember(7, IsRequired = true, Name = @"decorateId", DataFormat = DataFormat.TwosComplement)]
    public int decorateId
    {
      get { return _decorateId; }
      set { _decorateId = value; }
    }
    private int _bombId;
    [ProtoMember(8, IsRequired = true, Name = @"bombId", DataFormat = DataFormat.TwosComplement)]
    public int bombId
    {
      get { return _bombId; }
      set { _bombId = value; }
    }
    /// <summary>
    /// experiment and own are independent required flags, and both are sent even when false.
    /// </summary>
    private bool _experiment;
    [ProtoMember(9, IsRequired = true, Name = @"experiment", DataFormat = DataFormat.Default)]
    public bool experiment
    {
      get { return _experiment; }
      set { _experiment = value; }
    }
    private bool _own;
    [ProtoMember(10, IsRequired = true, Name = @"own", DataFormat = DataFormat.Default)]
    public bool own
    {
      get { return _own; }
      set { _own = value; }
    }
    /// <summary>
    /// The list is readonly with no setter, so protobuf-net fills it by appending, and merging into
    /// an existing HeroInfo adds to the runes already there instead of replacing them.
    /// </summary>
    private readonly List<SuneObj> _suneIds = new List<SuneObj>();
    [ProtoMember(11, Name = @"suneIds", DataFormat = DataFormat.Default)]
    public List<SuneObj> suneIds
    {
      get { return _suneIds; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
