/*
 * Message with no fields, identified only by message number 103115, so its serialized body is
 * empty.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResSendMatchRemain5")]
    public class ResSendMatchRemain5 : IExtensible
    {
        private IExtension extensionObject;
        
        public ResSendMatchRemain5() {}
        

        /// <summary>
        /// The enum holds the only data this type defines, and that number is not written into the
        /// message body.
        /// </summary>
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103115)]
            eMsgID = 103115
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
