/*
 * Holds one voice chat clip as raw bytes plus an integer time, both required fields.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ChatVoiceCellData")]
    public partial class ChatVoiceCellData : IExtensible
    {
        private byte[] _content;
        private int _time;

        /// <summary>
        /// Written length-delimited: a 1000-byte content costs a one-byte tag, a two-byte length
        /// prefix and the data itself, 1003 bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public byte[] content
        {
            get { return _content; }
            set { _content = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
