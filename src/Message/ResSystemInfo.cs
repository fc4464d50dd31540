/*
 * Response message carrying a required ServiceTipType and a required content string.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResSystemInfo")]
    public partial class ResSystemInfo : IExtensible
    {
        /// <summary>
        /// The enum is written as a varint of its underlying value, even when it is the zero
        /// member.
        /// </summary>
        private ServiceTipType _type;
        /// <summary>
        /// Starts null; content is length-delimited, so a 20-character ASCII text costs a tag byte,
        /// one length byte and 20 bytes.
        /// </summary>
        private string _content;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 104101)]
            eMsgID = 104101
        }

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public ServiceTipType type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
