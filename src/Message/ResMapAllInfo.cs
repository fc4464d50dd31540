/*
 * Sends a full map snapshot as message number 103106: the map id, a type code, and four repeated
 * lists of obstacles, roles, dropped items and bombs. Each list element is written as its own tag
 * plus a length-prefixed nested message. An empty list adds no bytes, and a list of n roles
 * repeats tag 4 n times.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"ResMapAllInfo")]
    public class ResMapAllInfo : IExtensible
    {
        private int _mapId;
        private int _type;
        /// <summary>
        /// The lists are readonly and created up front, so the properties never return null. Having
        /// no setters, they are filled by protobuf-net adding to the existing instances.
        /// Deserializing into an object that already holds entries appends to them instead of
        /// replacing them.
        /// </summary>
        private readonly List<global::Message.MapObs> _obss = new List<global::Message.MapObs>();
        private readonly List<global::Message.MapRole> _roles = new List<global::Message.MapRole>();
        private readonly List<global::Message.DropItemInfo> _drops = new List<global::Message.DropItemInfo>();
        private readonly List<global::Message.BombInfo> _bombs = new List<global::Message.BombInfo>();
        private IExtension extensionObject;
        
        public ResMapAllInfo() {}
        
        /// <summary>
        /// mapId and type are required and come first by tag number, though protobuf-net accepts
        /// the tags in any order on read.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapId
        {
            get {return _mapId;}
            set {_mapId = value;}
        }
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get {return _type;}
            set {_type = value;}
        }
        /// <summary>
        /// Repeated fields have no IsRequired flag. Element order in each list follows the order in
        /// which that tag appears in the stream.
        /// </summary>
        [ProtoMember(3, Name=@"obss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Message.MapObs> obss
        {
            get {return _obss;}
        }

        [ProtoMember(4, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Message.MapRole> roles
        {
            get {return _roles;}
        }

        [ProtoMember(5, Name=@"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Message.DropItemInfo> drops
        {
            get {return _drops;}
        }

        [ProtoMember(6, Name=@"bombs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Message.BombInfo> bombs
        {
            get {return _bombs;}
        }
        [ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [ProtoEnum(Name=@"eMsgID", Value=103106)]
            eMsgID = 103106
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
