/*
 * Message number 103112 with two required ints, a type code and a remaining time. The class fixes
 * neither the meaning of type nor the unit of remainTime; it only carries the two numbers.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResGameOverRemainTime")]
    public class ResGameOverRemainTime : IExtensible
    {
        private int _type;
        private int _remainTime;
        private IExtension extensionObject;
        
        public ResGameOverRemainTime() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get {return _type;}
            set {_type = value;}
        }
        /// <summary>
        /// Being required, a remainTime of 0 is written as 10 00, the key for tag 2 followed by the
        /// zero, rather than left out.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainTime
        {
            get {return _remainTime;}
            set {_remainTime = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103112)]
            eMsgID = 103112
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
