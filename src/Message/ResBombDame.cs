/*
 * Reports burst bubbles as two independent repeated fields: bomb ids as long varints under tag 1
 * and DamageData embedded messages under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Bubbles burst, with the damage they did.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBombDame")]
  public class ResBombDame : IExtensible
  {
    private readonly List<long> _bombIds = new List<long>();
    [ProtoMember(1, Name = @"bombIds", DataFormat = DataFormat.TwosComplement)]
    public List<long> bombIds
    {
      get { return _bombIds; }
    }
    /// <summary>
    /// This class ties no entry of damages to an entry of bombIds, and the two lists may hold
    /// different counts.
    /// </summary>
    private readonly List<DamageData> _damages = new List<DamageData>();
    [ProtoMember(2, Name = @"damages", DataFormat = DataFormat.Default)]
    public List<DamageData> damages
    {
      get { return _damages; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102104)]
      eMsgID = 102104
    }
  }
}
