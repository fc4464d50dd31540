/*
 * Nests goods two levels deep: the outer list holds MallShopInfo entries, and each entry pairs a
 * shop id with its MallItemInfo list. Both levels carry their own extension object, so unknown
 * fields survive at either depth when the message is re-serialized.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Goods of each shop.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResMallSoldItems")]
  public class ResMallSoldItems : IExtensible
  {
    /// <summary>
    /// One shop's goods.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MallShopInfo")]
    public class MallShopInfo : IExtensible
    {
      /// <summary>
      /// Required, so it is written even when 0. Entries that share a shop id are not merged here;
      /// each stays a separate element of mallInfoList.
      /// </summary>
      private int _shopId;
      [ProtoMember(1, IsRequired = true, Name = @"shopId", DataFormat = DataFormat.TwosComplement)]
      public int shopId
      {
        get { return _shopId; }
        set { _shopId = value; }
      }
      /// <summary>
      /// Field numbers are scoped to each contract, so this field 2 inside MallShopInfo does not
      /// clash with field 1 of the outer type.
      /// </summary>
      private readonly List<MallItemInfo> _itemInfo = new List<MallItemInfo>();
      [ProtoMember(2, Name = @"itemInfo", DataFormat = DataFormat.Default)]
      public List<MallItemInfo> itemInfo
      {
        get { return _itemInfo; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty, never null, when the sender lists no shops, because deserialization appends into this
    /// readonly list.
    /// </summary>
    private readonly List<MallShopInfo> _mallInfoList = new List<MallShopInfo>();
    [ProtoMember(1, Name = @"mallInfoList", DataFormat = DataFormat.Default)]
    public List<MallShopInfo> mallInfoList
    {
      get { return _mallInfoList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 108101)]
      eMsgID = 108101
    }
  }
}
