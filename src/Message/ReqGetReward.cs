/*
 * Request message carrying one required integer type, always written even when 0, plus a nested
 * MsgID enum holding a single constant.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ReqGetReward")]
    public partial class ReqGetReward : IExtensible
    {
        private int _type;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 114202)]
            eMsgID = 114202
        }

        /// <summary>
        /// Plain varint: a type of 0 still costs two bytes, tag and value, because the field is
        /// required.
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
