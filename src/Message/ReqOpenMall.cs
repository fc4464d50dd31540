/*
 * Carries one required int, shopId, as field 1, a plain varint. The message id is in the nested
 * MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Ask for a shop's goods (shopId 0 mall, 1 exchange store).
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqOpenMall")]
  public class ReqOpenMall : IExtensible
  {
    private int _shopId;
    /// <summary>
    /// Required, so shopId 0 (the mall) is written explicitly rather than left out as a default.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"shopId", DataFormat = DataFormat.TwosComplement)]
    public int shopId
    {
      get { return _shopId; }
      set { _shopId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 108201)]
      eMsgID = 108201
    }
  }
}
