/*
 * Request message with a required hole id and an optional useMoneyOpen flag.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Message
{
    [Serializable, ProtoContract(Name = @"ReqOpenBox")]
    public partial class ReqOpenBox : IExtensible
    {
        private int _holeId;
        /// <summary>
        /// Default false matches the DefaultValue attribute, so the flag is written only when true,
        /// and an omitted flag reads back as false.
        /// </summary>
        private bool _useMoneyOpen = default(bool);

        [ProtoContract(Name = "MsgID")]
        public enum MsgID
        {
            [ProtoEnum(Name = @"eMsgID", Value = 116204)]
            eMsgID = 116204
        }

        /// <summary>
        /// Required, so a holeId of 0 is still written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
        public int holeId
        {
            get { return _holeId; }
            set { _holeId = value; }
        }
        /// <summary>
        /// When true the flag adds two bytes: its tag and the value 1.
        /// </summary>
        [DefaultValue(default(bool))]
        [ProtoMember(2, IsRequired = false, Name = @"useMoneyOpen", DataFormat = DataFormat.Default)]
        public bool useMoneyOpen
        {
            get { return _useMoneyOpen; }
            set { _useMoneyOpen = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
