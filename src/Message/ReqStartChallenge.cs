/*
 * Request message sending one required integer id together with a nested MsgID enum that holds a
 * single constant.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ReqStartChallenge")]
    public partial class ReqStartChallenge : IExtensible
    {
        private int _id;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 113201)]
            eMsgID = 113201
        }

        /// <summary>
        /// Written as a varint: ids 0 to 127 take one byte after the tag, and negative ids take
        /// ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
