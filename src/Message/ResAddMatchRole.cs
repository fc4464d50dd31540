/*
 * Message number 103103 wrapping one required MatchRole in field 1.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResAddMatchRole")]
    public class ResAddMatchRole : IExtensible
    {
        private global::Message.MatchRole _role;
        private IExtension extensionObject;
        
        public ResAddMatchRole() {}
        

        /// <summary>
        /// Default format on a class-typed member writes it as a length-prefixed nested message, so
        /// MatchRole has to be a protobuf-net contract itself.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Message.MatchRole role
        {
            get {return _role;}
            set {_role = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103103)]
            eMsgID = 103103
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
