/*
 * Message with no fields, only message number 103102. Its serialized body is empty, so nothing but
 * its type and number sets it apart.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResCancelMatchRes")]
    public class ResCancelMatchRes : IExtensible
    {
        private IExtension extensionObject;
        
        public ResCancelMatchRes() {}
        

        /// <summary>
        /// Even with no fields it implements IExtensible, so unknown fields that arrive with it are
        /// kept rather than dropped.
        /// </summary>
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103102)]
            eMsgID = 103102
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
