/*
 * Builds a one-field protobuf-net request carrying the id of the item to use, plus a nested enum
 * holding this request's id.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Use a battle item.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqBattleUseItem")]
  public class ReqBattleUseItem : IExtensible
  {
    /// <summary>
    /// itemId is an int varint here, while role ids elsewhere in the namespace are longs.
    /// </summary>
    private int _itemId;
    [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// This enum's single member holds id 102206.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102206)]
      eMsgID = 102206
    }
  }
}
