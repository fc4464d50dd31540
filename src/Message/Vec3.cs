/*
 * Holds a three-component float vector whose components are all required and written as fixed
 * 32-bit values.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"Vec3")]
    public partial class Vec3 : IExtensible
    {
        private float _x;
        private float _y;
        private float _z;

        /// <summary>
        /// Each component costs a one-byte tag plus four bytes whatever its value, so without
        /// extension data a Vec3 body is 15 bytes, zeros included.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"z", DataFormat = DataFormat.FixedSize)]
        public float z
        {
            get { return _z; }
            set { _z = value; }
        }
        /// <summary>
        /// Unknown fields read from the wire are kept here, created on first demand.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}
