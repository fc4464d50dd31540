/*
 * Request message with a single required integer type and a nested MsgID enum whose one constant
 * repeats the value declared in its ProtoEnum attribute.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ReqBuyCard")]
    public partial class ReqBuyCard : IExtensible
    {
        private int _type;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            /// <summary>
            /// The attribute value and the enum constant must stay identical.
            /// </summary>
            [ProtoEnum(Name = @"eMsgID", Value = 114201)]
            eMsgID = 114201
        }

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
