/*
 * Holds a repeated list of int rune ids as field 1, with no setter. Callers add to the list
 * created with the object, and the nested MsgID enum gives the message id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Sell these runes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqSellSuneMore")]
  public class ReqSellSuneMore : IExtensible
  {
    private readonly List<int> _runeIds = new List<int>();
    /// <summary>
    /// Not packed, so each id gets its own tag, and an empty list writes nothing.
    /// </summary>
    [ProtoMember(1, Name = @"runeIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> runeIds
    {
      get { return _runeIds; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 110202)]
      eMsgID = 110202
    }
  }
}
