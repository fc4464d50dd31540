/*
 * Returns battle records as a repeated field of BattleReport embedded messages, tag 1, and adds
 * nothing else besides the message number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A player's recent battles.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBattleReport")]
  public class ResBattleReport : IExtensible
  {
    /// <summary>
    /// Entries keep wire order when decoded, and with no entries the field is left out of the
    /// encoding.
    /// </summary>
    private readonly List<BattleReport> _report = new List<BattleReport>();
    [ProtoMember(1, Name = @"report", DataFormat = DataFormat.Default)]
    public List<BattleReport> report
    {
      get { return _report; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117107)]
      eMsgID = 117107
    }
  }
}
