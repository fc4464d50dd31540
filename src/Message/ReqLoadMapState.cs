/*
 * Request message carrying one required int, amount, with its message number 103207 kept in the
 * nested MsgID enum. ResLoadMapState carries the same amount field alongside a roleID.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ReqLoadMapState")]
    public class ReqLoadMapState : IExtensible
    {
        private int _amount;
        private IExtension extensionObject;
        
        public ReqLoadMapState() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int amount
        {
            get {return _amount;}
            set {_amount = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            /// <summary>
            /// MsgID is a nested type, not a field, so 103207 is not part of the serialized body.
            /// </summary>
            [ProtoEnum(Name=@"eMsgID", Value=103207)]
            eMsgID = 103207
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
