/*
 * Request message that carries one required int, modelId, under message number 103211.
 * ResSelectBattleItemRes repeats the same modelId next to a roleID.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ReqSelectBattleItem")]
    public class ReqSelectBattleItem : IExtensible
    {
        private int _modelId;
        private IExtension extensionObject;
        
        public ReqSelectBattleItem() {}
        
        /// <summary>
        /// modelId is a plain varint; a negative value costs ten bytes, because TwosComplement
        /// widens an int to 64 bits on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int modelId
        {
            get {return _modelId;}
            set {_modelId = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103211)]
            eMsgID = 103211
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
