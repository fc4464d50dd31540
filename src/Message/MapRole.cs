/*
 * Carries a snapshot of one role on the map as a protobuf-net message. It holds the role id, the
 * position and direction as floats, speed, hit and mana points as current/maximum pairs, a display
 * name, camp, hero, level and skin. Tags 1 to 16 are required and written every time, even when
 * zero. Tags 17 to 19 are optional and left out of the output while they hold 0. ResAddRole and
 * ResMapAllInfo both embed this type, so a change here alters both messages.
 */
using System;
using ProtoBuf;

namespace Message
{
    [Serializable, ProtoContract(Name=@"MapRole")]
    public class MapRole : IExtensible
    {
        private long _roleId;
        private float _x;
        private float _y;
        /// <summary>
        /// dirX and dirY travel as two separate floats; nothing here normalizes them, so the
        /// receiver gets exactly the values that were set.
        /// </summary>
        private float _dirX;
        private float _dirY;
        private int _speed;
        /// <summary>
        /// maxHp/curHp and maxMp/curMp are independent fields; the class does nothing to keep a
        /// current value at or below its maximum.
        /// </summary>
        private int _maxHp;
        private int _curHp;
        /// <summary>
        /// The only string field; at tag 9 it is written as a length-prefixed UTF-8 string.
        /// </summary>
        private string _name;
        private int _camp;
        private int _heroId;
        private int _maxMp;
        private int _curMp;
        private int _curPopCount;
        private int _level;
        private int _skinId;
        /// <summary>
        /// These three optional fields start at 0, which equals their DefaultValue, so a sender
        /// that omits tags 17 to 19 yields 0 here.
        /// </summary>
        private int _wingId = default(int);
        private int _carryItemId = default(int);
        private int _carryItemCount = default(int);
        private IExtension extensionObject;

        /// <summary>
        /// Required members are written unconditionally, so a roleId of 0 still costs two bytes, 08
        /// 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get {return _roleId;}
            set {_roleId = value;}
        }
        [ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            get {return _x;}
            set {_x = value;}
        }
        [ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get {return _y;}
            set {_y = value;}
        }
        [ProtoMember(4, IsRequired = true, Name=@"dirX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float dirX
        {
            get {return _dirX;}
            set {_dirX = value;}
        }
        [ProtoMember(5, IsRequired = true, Name=@"dirY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float dirY
        {
            get {return _dirY;}
            set {_dirY = value;}
        }
        /// <summary>
        /// speed is an int while the position fields are floats; this class does no conversion
        /// between them.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get {return _speed;}
            set {_speed = value;}
        }
        [ProtoMember(7, IsRequired = true, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHp
        {
            get {return _maxHp;}
            set {_maxHp = value;}
        }
        [ProtoMember(8, IsRequired = true, Name=@"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curHp
        {
            get {return _curHp;}
            set {_curHp = value;}
        }
        /// <summary>
        /// DataFormat.Default is the ordinary encoding for strings, and the required flag means the
        /// field is emitted even for an empty name.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get {return _name;}
            set {_name = value;}
        }
        [ProtoMember(10, IsRequired = true, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp
        {
            get {return _camp;}
            set {_camp = value;}
        }
        [ProtoMember(11, IsRequired = true, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int heroId
        {
            get {return _heroId;}
            set {_heroId = value;}
        }
        [ProtoMember(12, IsRequired = true, Name=@"maxMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxMp
        {
            get {return _maxMp;}
            set {_maxMp = value;}
        }
        [ProtoMember(13, IsRequired = true, Name=@"curMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curMp
        {
            get {return _curMp;}
            set {_curMp = value;}
        }
        [ProtoMember(14, IsRequired = true, Name=@"curPopCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curPopCount
        {
            get {return _curPopCount;}
            set {_curPopCount = value;}
        }
        [ProtoMember(15, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get {return _level;}
            set {_level = value;}
        }
        [ProtoMember(16, IsRequired = true, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skinId
        {
            get {return _skinId;}
            set {_skinId = value;}
        }
        /// <summary>
        /// Tag 17 is past 15, so its key (17 &lt;&lt; 3 = 136) needs two varint bytes. This matters
        /// only when wingId is non-zero, since a 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int wingId
        {
            get {return _wingId;}
            set {_wingId = value;}
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"carryItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int carryItemId
        {
            get {return _carryItemId;}
            set {_carryItemId = value;}
        }
        /// <summary>
        /// carryItemId and carryItemCount are separate optional fields: either can arrive without
        /// the other, and each reads as 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"carryItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int carryItemCount
        {
            get {return _carryItemCount;}
            set {_carryItemCount = value;}
        }
        /// <summary>
        /// Unknown tags received for this role, such as a tag 20 this class does not declare, are
        /// kept in the extension object instead of being lost.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
