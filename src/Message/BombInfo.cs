/*
 * Carries one bomb's state as a protobuf-net message: a long id, an item id, a float x/y position,
 * a power value and an optional decorate id. Fields 1 to 5 are required and are written even when
 * they hold zero. Field 6 is written only when it is non-zero. Fields this class does not know are
 * kept in the extension object, so a re-serialized copy still carries them.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"BombInfo")]
    public class BombInfo : IExtensible
    {
        private long _id;
        private int _itemId;
        private float _x;
        private float _y;
        private int _power;
        /// <summary>
        /// Starts at 0 to match the DefaultValue on decorateId: a message without tag 6 reads back
        /// as 0, and a 0 is not written.
        /// </summary>
        private int _decorateId = default(int);
        private IExtension extensionObject;
        
        /// <summary>
        /// Tag numbers, not property names, identify fields on the binary wire, so renumbering any
        /// of them breaks decoding by a peer built from the old layout.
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
        /// <summary>
        /// FixedSize stores the float as four raw bytes; with tag 3 the key byte is (3 &lt;&lt; 3)
        /// | 5 = 0x1D.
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
        [ProtoMember(5, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get {return _power;}
            set {_power = value;}
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"decorateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int decorateId
        {
            get {return _decorateId;}
            set {_decorateId = value;}
        }
        /// <summary>
        /// protobuf-net calls this to store fields it could not map. The store is created in
        /// extensionObject only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
