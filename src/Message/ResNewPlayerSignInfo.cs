/*
 * Reports the current sign-in day and a repeated list of NewPlayerSignInfo entries for
 * protobuf-net, with unknown tags kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The new player sign-in days.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResNewPlayerSignInfo")]
  public class ResNewPlayerSignInfo : IExtensible
  {
    /// <summary>
    /// Required at tag 1, so it is written even when zero.
    /// </summary>
    private int _curDay;
    [ProtoMember(1, IsRequired = true, Name = @"curDay", DataFormat = DataFormat.TwosComplement)]
    public int curDay
    {
      get { return _curDay; }
      set { _curDay = value; }
    }
    /// <summary>
    /// Readonly and get-only, so never null; an empty list sends no tag 2, and deserializing
    /// appends to whatever the list already holds.
    /// </summary>
    private readonly List<NewPlayerSignInfo> _newSignInfo = new List<NewPlayerSignInfo>();
    [ProtoMember(2, Name = @"newSignInfo", DataFormat = DataFormat.Default)]
    public List<NewPlayerSignInfo> newSignInfo
    {
      get { return _newSignInfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 112104)]
      eMsgID = 112104
    }
  }
}
