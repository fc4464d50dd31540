/*
 * Message number 103107 holding a role id and an amount, both required. It carries the same amount
 * field as ReqLoadMapState, plus roleID to say which role it concerns.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResLoadMapState")]
    public class ResLoadMapState : IExtensible
    {
        private long _roleID;
        private int _amount;
        private IExtension extensionObject;
        
        public ResLoadMapState() {}
        
        /// <summary>
        /// Spelled roleID here, while MapRole and ResDeleteRole use roleId. Only the tag number
        /// matters on the binary wire, so the spelling does not affect decoding.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleID
        {
            get {return _roleID;}
            set {_roleID = value;}
        }
        [ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int amount
        {
            get {return _amount;}
            set {_amount = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103107)]
            eMsgID = 103107
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
