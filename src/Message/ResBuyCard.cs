/*
 * Response message returning one required integer type, with a nested MsgID enum of a single
 * constant.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResBuyCard")]
    public partial class ResBuyCard : IExtensible
    {
        private int _type;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 114102)]
            eMsgID = 114102
        }

        /// <summary>
        /// Same field number and encoding as ReqBuyCard.type, so with no extension data the request
        /// and response bodies are alike byte for byte for the same value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
