/*
 * Response message carrying one required TimeBoxInfo, encoded as a length-delimited nested message
 * under field 1.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResAddTimeBox")]
    public partial class ResAddTimeBox : IExtensible
    {
        /// <summary>
        /// Starts null until it is assigned or read from the wire.
        /// </summary>
        private TimeBoxInfo _box;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 116103)]
            eMsgID = 116103
        }

        /// <summary>
        /// Field 1 with wire type 2, so the tag is the single byte 10, followed by the length of
        /// the box body.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"box", DataFormat = DataFormat.Default)]
        public TimeBoxInfo box
        {
            get { return _box; }
            set { _box = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
