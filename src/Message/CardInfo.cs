/*
 * Defines a protobuf-net contract for one card record with three required fields, so type, day and
 * get are always written, even when they are 0 or false.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"CardInfo")]
    public partial class CardInfo : IExtensible
    {
        private int _type;
        private int _day;
        private bool _get;

        /// <summary>
        /// Varint encoded: with type 1, day 0 and get false the body is six bytes, three one-byte
        /// tags and three one-byte values.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"day", DataFormat = DataFormat.TwosComplement)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"get", DataFormat = DataFormat.Default)]
        public bool get
        {
            get { return _get; }
            set { _get = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
