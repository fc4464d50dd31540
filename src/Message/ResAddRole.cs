/*
 * Message number 103113 carrying one MapRole, the same structure that ResMapAllInfo lists for
 * every role on the map.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResAddRole")]
    public class ResAddRole : IExtensible
    {
        private global::Message.MapRole _role;
        private IExtension extensionObject;
        
        public ResAddRole() {}

        /// <summary>
        /// The nested MapRole keeps its own optional and extension handling, so its tags 17 to 19
        /// are dropped inside the role when they are zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Message.MapRole role
        {
            get {return _role;}
            set {_role = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103113)]
            eMsgID = 103113
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
