/*
 * Holds an integer result for a gift code as a protobuf-net message. The meaning of each code
 * value is defined outside this class.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The gift code result.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUseCode")]
  public class ResUseCode : IExtensible
  {
    private int _result;
    /// <summary>
    /// Required, so a result of 0 is written. A negative code would cost ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117111)]
      eMsgID = 117111
    }
  }
}
