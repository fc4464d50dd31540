/*
 * Request message with a single required flag, ready, and message number 103204 in its MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ReqReady")]
    public class ReqReady : IExtensible
    {
        private bool _ready;
        private IExtension extensionObject;
        
        public ReqReady() {}
        

        /// <summary>
        /// A bool is a one-byte varint, so the whole body is two bytes: 08 01 for true and 08 00
        /// for false. The false value is still written because the field is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ready", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ready
        {
            get {return _ready;}
            set {_ready = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103204)]
            eMsgID = 103204
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
