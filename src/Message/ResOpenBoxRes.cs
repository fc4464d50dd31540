/*
 * Response message returning one required integer holeId alongside a one-constant MsgID enum.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResOpenBoxRes")]
    public partial class ResOpenBoxRes : IExtensible
    {
        private int _holeId;

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 116104)]
            eMsgID = 116104
        }

        /// <summary>
        /// Same tag and encoding as ReqOpenBox.holeId but with no useMoneyOpen field, so a request
        /// body parses here, with its field 2 kept as an unknown field in the extension object.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
        public int holeId
        {
            get { return _holeId; }
            set { _holeId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
