/*
 * Describes a chat group room: its id, owner role id, a count, a name and a repeated list of
 * ChatPlayerData members. The four scalar fields are required and always written, and each member
 * goes out as its own length-delimited entry under field 5.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ChatGroupRoom")]
    public partial class ChatGroupRoom : IExtensible
    {
        /// <summary>
        /// Readonly and get-only, so it is never null; deserialization appends into this list, and
        /// merging into a reused instance adds to the members already present.
        /// </summary>
        private readonly List<ChatPlayerData> _playerList = new List<ChatPlayerData>();

        private long _roomId;
        [ProtoMember(1, IsRequired = true, Name = @"roomId", DataFormat = DataFormat.TwosComplement)]
        public long roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }

        private long _owoneRoleId;
        [ProtoMember(2, IsRequired = true, Name = @"owoneRoleId", DataFormat = DataFormat.TwosComplement)]
        public long owoneRoleId
        {
            get { return _owoneRoleId; }
            set { _owoneRoleId = value; }
        }

        /// <summary>
        /// Declared out of numeric order; the field numbers, not the declaration order, define the
        /// wire format, so they must not be renumbered.
        /// </summary>
        [ProtoMember(5, Name = @"playerList", DataFormat = DataFormat.Default)]
        public List<ChatPlayerData> playerList
        {
            get { return _playerList; }
        }

        private int _num;
        [ProtoMember(3, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private string _roomName;
        [ProtoMember(4, IsRequired = true, Name = @"roomName", DataFormat = DataFormat.Default)]
        public string roomName
        {
            get { return _roomName; }
            set { _roomName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
