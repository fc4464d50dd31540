/*
 * Response message pairing a required ChatType with a required ChatCellData, laid out with the
 * same field numbers and encodings as ReqSendChatInfo.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResChatInfoRes")]
    public partial class ResChatInfoRes : IExtensible
    {
        private ChatType _type;
        private ChatCellData _data;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 104102)]
            eMsgID = 104102
        }

        /// <summary>
        /// The enum value goes out as a varint; a negative underlying value would take ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public ChatType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Nested entry under field 2 with tag byte 18, followed by its length and body.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"data", DataFormat = DataFormat.Default)]
        public ChatCellData data
        {
            get { return _data; }
            set { _data = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
