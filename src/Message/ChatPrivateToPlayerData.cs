/*
 * Describes the recipient of a private chat: role id, name, rank value, head id and URL, sex and
 * head type. It uses the same field numbers and wire types as ChatPlayerData, so bytes of one
 * parse as the other, but here headType is required too and all seven fields are always written.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ChatPrivateToPlayerData")]
    public partial class ChatPrivateToPlayerData : IExtensible
    {
        /// <summary>
        /// Tag 1 varint; values up to 127 take a single byte, negatives take ten.
        /// </summary>
        private long _toRoleId;
        [ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = DataFormat.TwosComplement)]
        public long toRoleId
        {
            get { return _toRoleId; }
            set { _toRoleId = value; }
        }

        /// <summary>
        /// No initializer, so toName and headUrl stay null until assigned.
        /// </summary>
        private string _toName;
        [ProtoMember(2, IsRequired = true, Name = @"toName", DataFormat = DataFormat.Default)]
        public string toName
        {
            get { return _toName; }
            set { _toName = value; }
        }

        private int _toRankValue;
        [ProtoMember(3, IsRequired = true, Name = @"toRankValue", DataFormat = DataFormat.TwosComplement)]
        public int toRankValue
        {
            get { return _toRankValue; }
            set { _toRankValue = value; }
        }

        private int _headId;
        [ProtoMember(4, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
        public int headId
        {
            get { return _headId; }
            set { _headId = value; }
        }

        private string _headUrl;
        [ProtoMember(5, IsRequired = true, Name = @"headUrl", DataFormat = DataFormat.Default)]
        public string headUrl
        {
            get { return _headUrl; }
            set { _headUrl = value; }
        }

        private int _sex;
        [ProtoMember(6, IsRequired = true, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// Unlike headType in ChatPlayerData there is no DefaultValue; being required, a value of 0
        /// still goes on the wire as two bytes, tag and value.
        /// </summary>
        private int _headType;
        [ProtoMember(7, IsRequired = true, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
        public int headType
        {
            get { return _headType; }
            set { _headType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
