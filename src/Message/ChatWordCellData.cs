/*
 * Holds the text of one chat entry in a single required string field, with unknown incoming fields
 * kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ChatWordCellData")]
    public partial class ChatWordCellData : IExtensible
    {
        /// <summary>
        /// Starts null, so a new instance has no content until it is set.
        /// </summary>
        private string _content;

        [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
