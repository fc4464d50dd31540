/*
 * Holds one chat entry: a required type field beside optional parts for the sender, text, voice
 * clip, private target, group room, a timestamp and a system text. Optional members are written
 * only when they differ from their declared default, so a null nested part or an empty systemData
 * adds nothing to the encoded size.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ChatCellData")]
    public partial class ChatCellData : IExtensible
    {
        private ChatCellType _type;
        private ChatPlayerData _playerData = null;
        private ChatWordCellData _word = null;
        private ChatVoiceCellData _voice = null;
        /// <summary>
        /// The -1 start value matches DefaultValue(-1L) below, so a time left at -1 is omitted,
        /// while a time of 0 differs from the default and is written. The two must stay equal,
        /// because the reader restores an omitted field from this initializer, not from the
        /// attribute.
        /// </summary>
        private long _time = (long)-1L;
        private ChatPrivateToPlayerData _toData = null;
        private ChatGroupRoom _groupData = null;

        /// <summary>
        /// Enum encoded as a varint of its underlying value; being required, it is written even
        /// when it is the zero member.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public ChatCellType type
        {
            get { return _type; }
            set { _type = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name = @"playerData", DataFormat = DataFormat.Default)]
        public ChatPlayerData playerData
        {
            get { return _playerData; }
            set { _playerData = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"word", DataFormat = DataFormat.Default)]
        public ChatWordCellData word
        {
            get { return _word; }
            set { _word = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = @"voice", DataFormat = DataFormat.Default)]
        public ChatVoiceCellData voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        [DefaultValue(-1L)]
        [ProtoMember(5, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"toData", DataFormat = DataFormat.Default)]
        public ChatPrivateToPlayerData toData
        {
            get { return _toData; }
            set { _toData = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"groupData", DataFormat = DataFormat.Default)]
        public ChatGroupRoom groupData
        {
            get { return _groupData; }
            set { _groupData = value; }
        }
        /// <summary>
        /// The empty string is the default, so an empty systemData is skipped on the wire; like the
        /// time field, this initializer must match the DefaultValue attribute.
        /// </summary>
        private string _systemData = "";
        [ProtoMember(8, IsRequired = false, Name = @"systemData", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string systemData
        {
            get { return _systemData; }
            set { _systemData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
