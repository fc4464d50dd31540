/*
 * Reports the day just signed as one required int at tag 1, serialized by protobuf-net with
 * unknown tags kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A day was signed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSign")]
  public class ResSign : IExtensible
  {
    /// <summary>
    /// Required, so day 0 is still written rather than omitted.
    /// </summary>
    private int _signDay;
    [ProtoMember(1, IsRequired = true, Name = @"signDay", DataFormat = DataFormat.TwosComplement)]
    public int signDay
    {
      get { return _signDay; }
      set { _signDay = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 112102)]
      eMsgID = 112102
    }
  }
}
