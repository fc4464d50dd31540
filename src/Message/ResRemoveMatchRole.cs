/*
 * Message number 103104 naming one role by its long roleId. ResAddMatchRole sends a whole
 * MatchRole, while this message carries just the id.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResRemoveMatchRole")]
    public class ResRemoveMatchRole : IExtensible
    {
        private long _roleId;
        private IExtension extensionObject;
        
        public ResRemoveMatchRole() {}
        

        /// <summary>
        /// Only the id is sent, and a roleId of 0 is written explicitly as 08 00 because the field
        /// is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get {return _roleId;}
            set {_roleId = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103104)]
            eMsgID = 103104
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
