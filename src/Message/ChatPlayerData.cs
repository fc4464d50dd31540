/*
 * Carries the profile of a chat participant: role id, name, rank value, head id and URL, sex and
 * head type. Six fields are required and written every time, while headType is optional with
 * default 0 and is left out when it is 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ChatPlayerData")]
    public partial class ChatPlayerData : IExtensible
    {
        private long _roldId;
        private string _name;
        private int _rankValue;
        private int _headId;
        private string _headUrl;
        private int _sex;

        /// <summary>
        /// Signed varint: a negative roldId is sign-extended and takes ten bytes, while ids below
        /// 128 take one.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"roldId", DataFormat = DataFormat.TwosComplement)]
        public long roldId
        {
            get { return _roldId; }
            set { _roldId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"rankValue", DataFormat = DataFormat.TwosComplement)]
        public int rankValue
        {
            get { return _rankValue; }
            set { _rankValue = value; }
        }
        [ProtoMember(4, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
        public int headId
        {
            get { return _headId; }
            set { _headId = value; }
        }
        /// <summary>
        /// headUrl and name have no initializer, so a new instance holds null until they are set.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"headUrl", DataFormat = DataFormat.Default)]
        public string headUrl
        {
            get { return _headUrl; }
            set { _headUrl = value; }
        }
        [ProtoMember(6, IsRequired = true, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// The initializer and DefaultValue both use 0, so an omitted headType reads back as 0; any
        /// change must keep the two in step.
        /// </summary>
        private int _headType = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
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
