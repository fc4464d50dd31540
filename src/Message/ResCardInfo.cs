/*
 * Response message holding a repeated list of CardInfo entries, each written as its own
 * length-delimited element under field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResCardInfo")]
    public partial class ResCardInfo : IExtensible
    {
        /// <summary>
        /// Readonly and get-only, so it is never null; deserialization appends to it, and an empty
        /// list writes nothing.
        /// </summary>
        private readonly List<CardInfo> _cardInfo = new List<CardInfo>();

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 114101)]
            eMsgID = 114101
        }

        [ProtoMember(1, Name = @"cardInfo", DataFormat = DataFormat.Default)]
        public List<CardInfo> cardInfo
        {
            get { return _cardInfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
