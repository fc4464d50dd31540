/*
 * Sends a list of per-camp scores as a protobuf-net message. Each entry is a nested ScoreInfo with
 * a camp number and a score. ScoreInfo has no MsgID of its own, so it only travels inside infos.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Scores of every camp during a battle.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdateBattleInfo")]
  public class ResUpdateBattleInfo : IExtensible
  {
    /// <summary>
    /// One camp's score.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ScoreInfo")]
    public class ScoreInfo : IExtensible
    {
      /// <summary>
      /// Camp is a plain integer key with no range check. Both camp and score are required, so a
      /// camp scoring 0 still appears with its value.
      /// </summary>
      private int _camp;
      [ProtoMember(1, IsRequired = true, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
      public int camp
      {
        get { return _camp; }
        set { _camp = value; }
      }
      private int _score;
      [ProtoMember(2, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
      public int score
      {
        get { return _score; }
        set { _score = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Repeated field 1, filled by appending, since the list has no setter. For example, two camps
    /// give two separate length-prefixed entries. Duplicate camp numbers are kept exactly as sent.
    /// </summary>
    private readonly List<ScoreInfo> _infos = new List<ScoreInfo>();
    [ProtoMember(1, Name = @"infos", DataFormat = DataFormat.Default)]
    public List<ScoreInfo> infos
    {
      get { return _infos; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102124)]
      eMsgID = 102124
    }
  }
}
