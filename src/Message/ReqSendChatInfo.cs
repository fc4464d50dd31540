/*
 * Request message pairing a required ChatType with a required ChatCellData; ResChatInfoRes uses
 * the same two field numbers and types, so their bodies share one layout.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ReqSendChatInfo")]
    public partial class ReqSendChatInfo : IExtensible
    {
        private ChatType _type;
        private ChatCellData _data;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 104201)]
            eMsgID = 104201
        }

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public ChatType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The nested entry is written length-delimited, so its own optional parts, such as a time
        /// of -1, are skipped inside it.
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
