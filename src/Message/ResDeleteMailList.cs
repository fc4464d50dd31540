/*
 * Lists the ids of removed mails as a repeated long field in a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Mails were deleted.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResDeleteMailList")]
  public class ResDeleteMailList : IExtensible
  {
    /// <summary>
    /// Not packed, so each id is written with its own tag. The readonly list is filled in place on
    /// deserialization and stays empty, never null, when no ids arrive.
    /// </summary>
    private readonly List<long> _mailIdList = new List<long>();
    [ProtoMember(1, Name = @"mailIdList", DataFormat = DataFormat.TwosComplement)]
    public List<long> mailIdList
    {
      get { return _mailIdList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 107104)]
      eMsgID = 107104
    }
  }
}
