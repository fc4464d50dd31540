/*
 * Answers a quit-fight request with one required bool suc at tag 1, serialized by protobuf-net;
 * unknown tags are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Answer to ReqQuitFight.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResQuitFightRes")]
  public class ResQuitFightRes : IExtensible
  {
    /// <summary>
    /// Required, so false is written as an explicit 0 rather than left out.
    /// </summary>
    private bool _suc;
    [ProtoMember(1, IsRequired = true, Name = @"suc", DataFormat = DataFormat.Default)]
    public bool suc
    {
      get { return _suc; }
      set { _suc = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102123)]
      eMsgID = 102123
    }
  }
}
