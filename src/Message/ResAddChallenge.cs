/*
 * Response message returning a single required integer id, written even when 0, with a
 * one-constant MsgID enum nested inside.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResAddChallenge")]
    public partial class ResAddChallenge : IExtensible
    {
        private int _id;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 113102)]
            eMsgID = 113102
        }

        /// <summary>
        /// Same field number and encoding as ReqStartChallenge.id, so both bodies share one wire
        /// layout.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
