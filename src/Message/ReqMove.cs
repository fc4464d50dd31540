/*
 * Request message holding two required Vec3 values, curVec and dir, each written as a nested
 * length-delimited message.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ReqMove")]
    public partial class ReqMove : IExtensible
    {
        private Vec3 _curVec;
        private Vec3 _dir;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 102201)]
            eMsgID = 102201
        }

        /// <summary>
        /// With both vectors set the body is 34 bytes: each Vec3 is 15 bytes of fixed floats, plus
        /// a one-byte tag and a one-byte length.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"curVec", DataFormat = DataFormat.Default)]
        public Vec3 curVec
        {
            get { return _curVec; }
            set { _curVec = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"dir", DataFormat = DataFormat.Default)]
        public Vec3 dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
   
}
