/*
 * Response message holding a repeated list of integer ids in a get-only list that is never null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ResChallengedList")]
    public partial class ResChallengedList : IExtensible
    {
        private readonly List<int> _ids = new List<int>();

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 113101)]
            eMsgID = 113101
        }

        /// <summary>
        /// Not packed: each id gets its own tag, so ids 5 and 300 encode as 1+1 and 1+2 bytes, five
        /// in all.
        /// </summary>
        [ProtoMember(1, Name = @"ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> ids
        {
            get { return _ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
