/*
 * Sends the whole bag as a repeated list of BagItem embedded messages under tag 1, with MsgID
 * giving the message number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The whole bag, sent at login.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBagAllInfo")]
  public class ResBagAllInfo : IExtensible
  {
    /// <summary>
    /// Never null because it is readonly and built with the object; decoding appends to it in wire
    /// order.
    /// </summary>
    private readonly List<BagItem> _items = new List<BagItem>();
    [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
    public List<BagItem> items
    {
      get { return _items; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 105101)]
      eMsgID = 105101
    }
  }
}
