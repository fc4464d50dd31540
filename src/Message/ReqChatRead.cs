/*
 * Request message with no payload fields; only the nested MsgID constant and the storage for
 * unknown fields are declared, so its encoded body is empty unless extension data is present.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ReqChatRead")]
    public partial class ReqChatRead : IExtensible
    {
        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 104202)]
            eMsgID = 104202
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
