/*
 * Message with no fields, identified only by message number 103108; serializing it produces zero
 * bytes.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResStartBattle")]
    public class ResStartBattle : IExtensible
    {
        private IExtension extensionObject;
        
        public ResStartBattle() {}
        

        /// <summary>
        /// Nested MsgID is a type, not a member, so 103108 never appears in the encoded body.
        /// </summary>
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103108)]
            eMsgID = 103108
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
