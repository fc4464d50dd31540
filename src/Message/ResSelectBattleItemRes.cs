/*
 * Message number 103111 that reports a role id together with a model id. Its modelId is the same
 * int that ReqSelectBattleItem sends, here paired with the roleID it applies to.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResSelectBattleItemRes")]
    public class ResSelectBattleItemRes : IExtensible
    {
        private long _roleID;
        private int _modelId;
        private IExtension extensionObject;
        
        public ResSelectBattleItemRes() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleID
        {
            get {return _roleID;}
            set {_roleID = value;}
        }
        /// <summary>
        /// modelId is tag 2 here but tag 1 in ReqSelectBattleItem; tags are per message, so the two
        /// types cannot be decoded as one another.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int modelId
        {
            get {return _modelId;}
            set {_modelId = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103111)]
            eMsgID = 103111
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
