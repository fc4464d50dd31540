/*
 * Message number 103109 pairing a role id with a MatchRole, whereas ReqSelectHero carries only
 * hero and skin ids. Both fields are required.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResSelectHeroRes")]
    public class ResSelectHeroRes : IExtensible
    {
        private long _roleID;
        private global::Message.MatchRole _data;
        private IExtension extensionObject;
        
        public ResSelectHeroRes() {}
        

        [ProtoMember(1, IsRequired = true, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleID
        {
            get {return _roleID;}
            set {_roleID = value;}
        }

        /// <summary>
        /// data is written as a length-prefixed nested message at tag 2, after roleID at tag 1. The
        /// tags inside MatchRole cannot clash with those of this outer message.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Message.MatchRole data
        {
            get {return _data;}
            set {_data = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103109)]
            eMsgID = 103109
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
