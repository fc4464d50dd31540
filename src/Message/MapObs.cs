/*
 * Describes one map obstacle as a protobuf-net message made of a long id, a model id and a float
 * x/y position, all required. Its layout matches DropItemInfo tag for tag, with modelId in place
 * of itemId, so on the wire the two are told apart only by the parent field that holds them.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"MapObs")]
    public class MapObs : IExtensible
    {
        private long _id;
        private int _modelId;
        private float _x;
        private float _y;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get {return _id;}
            set {_id = value;}
        }
        [ProtoMember(2, IsRequired = true, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int modelId
        {
            get {return _modelId;}
            set {_modelId = value;}
        }
        /// <summary>
        /// x and y at tags 3 and 4 are four-byte fixed floats, so the position costs ten bytes: two
        /// key bytes plus eight data bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            get {return _x;}
            set {_x = value;}
        }
        [ProtoMember(4, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get {return _y;}
            set {_y = value;}
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
