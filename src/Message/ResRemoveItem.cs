/*
 * Names the emptied bag grid by one required long id at tag 1; protobuf-net serializes it and
 * keeps unknown tags in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A bag grid was emptied.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResRemoveItem")]
  public class ResRemoveItem : IExtensible
  {
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Its single value is the message id; as a nested type it adds nothing to the body.
    /// </summary>
    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 105104)]
      eMsgID = 105104
    }
  }
}
