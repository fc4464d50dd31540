/*
 * Holds one buff record read from a binary stream. LoadData reads 16 ints and 3 strings in a fixed
 * order, writing numbers straight into ObscuredInt backing fields and text into plain string
 * properties. Each int property decodes its field on every get and re-encodes on every set, with
 * no range check. Callers see ordinary ints while the stored form stays obscured. A null stream
 * leaves the instance untouched.
 */
namespace Data.Beans 
{
    public class t_buffBean
    {
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;
        public int t_id
        {
            get
            {
                return (int)m_t_id;
            }
            set
            {
                m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// This string property has no t_ prefix, unlike the columns around it, and is filled by
        /// the second read in LoadData.
        /// </summary>
        public string name { get; set; }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_buff_type_code;
        public int t_buff_type_code
        {
            get
            {
                return (int)m_t_buff_type_code;
            }
            set
            {
                m_t_buff_type_code = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_buff_type;
        public int t_buff_type
        {
            get
            {
                return (int)m_t_buff_type;
            }
            set
            {
                m_t_buff_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_limitLevel;
        public int t_limitLevel
        {
            get
            {
                return (int)m_t_limitLevel;
            }
            set
            {
                m_t_limitLevel = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_buff_Action;
        public int t_buff_Action
        {
            get
            {
                return (int)m_t_buff_Action;
            }
            set
            {
                m_t_buff_Action = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_buff_effectId;
        public int t_buff_effectId
        {
            get
            {
                return (int)m_t_buff_effectId;
            }
            set
            {
                m_t_buff_effectId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        public string t_buff_icon { get; set; }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_buff_pos;
        public int t_buff_pos
        {
            get
            {
                return (int)m_t_buff_pos;
            }
            set
            {
                m_t_buff_pos = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_use_target;
        public int t_use_target
        {
            get
            {
                return (int)m_t_use_target;
            }
            set
            {
                m_t_use_target = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// t_is_show and t_is_follow are ints, not bools. The class imposes no 0/1 limit, so any
        /// int read from the stream is kept as is.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_is_show;
        public int t_is_show
        {
            get
            {
                return (int)m_t_is_show;
            }
            set
            {
                m_t_is_show = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_is_follow;
        public int t_is_follow
        {
            get
            {
                return (int)m_t_is_follow;
            }
            set
            {
                m_t_is_follow = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_effect_type;
        public int t_effect_type
        {
            get
            {
                return (int)m_t_effect_type;
            }
            set
            {
                m_t_effect_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_buff_time;
        public int t_buff_time
        {
            get
            {
                return (int)m_t_buff_time;
            }
            set
            {
                m_t_buff_time = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_trigger_space;
        public int t_trigger_space
        {
            get
            {
                return (int)m_t_trigger_space;
            }
            set
            {
                m_t_trigger_space = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_trigger_times;
        public int t_trigger_times
        {
            get
            {
                return (int)m_t_trigger_times;
            }
            set
            {
                m_t_trigger_times = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// buff_param1 and buff_param2 are obscured ints, but buff_param3 is a plain string. The
        /// three params therefore take two ReadInt calls and one ReadUTF.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_buff_param1;
        public int buff_param1
        {
            get
            {
                return (int)m_buff_param1;
            }
            set
            {
                m_buff_param1 = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_buff_param2;
        public int buff_param2
        {
            get
            {
                return (int)m_buff_param2;
            }
            set
            {
                m_buff_param2 = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        public string buff_param3 { get; set; }

        /// <summary>
        /// Order of reads: int t_id, string name, five ints up to t_buff_effectId, string
        /// t_buff_icon, ten ints from t_buff_pos through buff_param2, then string buff_param3. That
        /// totals 1+5+10 = 16 ints and 3 strings. Each read moves the stream forward, so this order
        /// must match the data exactly or later fields receive their neighbours' values.
        /// </summary>
        public  void LoadData(DataInputStream dis)
        {
            if(dis != null)
            {
                // Assigning to the backing field uses ObscuredInt's implicit conversion from int
                // and bypasses the setters.
                m_t_id=dis.ReadInt();
                this.name=dis.ReadUTF();
                m_t_buff_type_code=dis.ReadInt();
                m_t_buff_type=dis.ReadInt();
                m_t_limitLevel=dis.ReadInt();
                m_t_buff_Action=dis.ReadInt();
                m_t_buff_effectId=dis.ReadInt();
                // The icon string sits mid-record, between t_buff_effectId and t_buff_pos, so an
                // int column added before it must be read before this line.
                this.t_buff_icon=dis.ReadUTF();
                m_t_buff_pos=dis.ReadInt();
                m_t_use_target=dis.ReadInt();
                m_t_is_show=dis.ReadInt();
                m_t_is_follow=dis.ReadInt();
                m_t_effect_type=dis.ReadInt();
                m_t_buff_time=dis.ReadInt();
                m_t_trigger_space=dis.ReadInt();
                m_t_trigger_times=dis.ReadInt();
                m_buff_param1=dis.ReadInt();
                m_buff_param2=dis.ReadInt();
                // buff_param3 ends the record and is read with ReadUTF, even though the two params
                // before it use ReadInt.
                this.buff_param3=dis.ReadUTF();
            }
        }
    }
}
