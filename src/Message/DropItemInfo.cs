/*
 * Describes an item lying on the map as a protobuf-net message made of a long id, an item id and a
 * float x/y position, all four required. It has no optional fields, so every instance serializes
 * all four tags.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"DropItemInfo")]
    public class DropItemInfo : IExtensible
    {
        private long _id;
        private int _itemId;
        private float _x;
        private float _y;
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement on a long is a plain varint: id 5 becomes the two bytes 08 05, while any
        /// negative id takes ten bytes after the key.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get {return _id;}
            set {_id = value;}
        }
        [ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get {return _itemId;}
            set {_itemId = value;}
        }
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
