/*
 * Message number 103114 naming one role by its long roleId, the same id type that MapRole uses at
 * its tag 1.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResDeleteRole")]
    public class ResDeleteRole : IExtensible
    {
        private long _roleId;
        private IExtension extensionObject;
        
        public ResDeleteRole() {}
        

        /// <summary>
        /// Kept as long to match MapRole.roleId; an int here would overflow for ids above the int
        /// range.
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
            
            [ProtoEnum(Name=@"eMsgID", Value=103114)]
            eMsgID = 103114
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
