/*
 * Request message pairing a hero id with a skin id, both required ints, under message number
 * 103209. It declares no constructor, so protobuf-net creates instances through the implicit
 * parameterless one.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ReqSelectHero")]
    public class ReqSelectHero : IExtensible
    {
        private int _heroId;
        private int _skinId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int heroId
        {
            get {return _heroId;}
            set {_heroId = value;}
        }
        /// <summary>
        /// skinId is required as well, so choosing a hero always sends a skin value, 0 included.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skinId
        {
            get {return _skinId;}
            set {_skinId = value;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103209)]
            eMsgID = 103209
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
