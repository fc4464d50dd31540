/*
 * Request message that names one role by its long id, tagged 117201 in the nested MsgID enum. That
 * number lies outside the 1032xx range used by the other request types here.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ReqPlayerInfo")]
    public class ReqPlayerInfo : IExtensible
    {
        private long _roleId;
        private IExtension extensionObject;
        
        public ReqPlayerInfo() {}

        /// <summary>
        /// roleId is required, so a role id of 0 is still sent explicitly rather than left out.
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
            
            [ProtoEnum(Name=@"eMsgID", Value=117201)]
            eMsgID = 117201
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
