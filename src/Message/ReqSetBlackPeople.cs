/*
 * Carries a blacklist change as two always-written varint fields, roleId then order, plus a store
 * for unknown fields; the nested MsgID enum pins the message's number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Add (order 1) or remove a player from the blacklist.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqSetBlackPeople")]
  public class ReqSetBlackPeople : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// IsRequired makes order go on the wire even when it is 0, so a zero value is still sent
    /// explicitly rather than left out.
    /// </summary>
    private int _order;
    [ProtoMember(2, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106203)]
      eMsgID = 106203
    }
  }
}
