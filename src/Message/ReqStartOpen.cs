/*
 * Request message with a single required integer boxId and a MsgID enum of one constant mirrored
 * in its ProtoEnum attribute.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ReqStartOpen")]
    public partial class ReqStartOpen : IExtensible
    {
        private int _boxId;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 116203)]
            eMsgID = 116203
        }

        /// <summary>
        /// Required, so a boxId of 0 is written; a value of 300 encodes as the tag plus two varint
        /// bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"boxId", DataFormat = DataFormat.TwosComplement)]
        public int boxId
        {
            get { return _boxId; }
            set { _boxId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
