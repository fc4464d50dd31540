/*
 * Response message returning one required integer type and a nested MsgID enum with a single
 * constant.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResGetReward")]
    public partial class ResGetReward : IExtensible
    {
        private int _type;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 114103)]
            eMsgID = 114103
        }

        /// <summary>
        /// Matches ReqGetReward.type in field number and encoding; a type of 0 is still written, as
        /// two bytes.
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
