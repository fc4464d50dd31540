/*
 * Holds one box record read from a binary stream. LoadData pulls 24 ints and 5 strings in a fixed
 * order and stores them, and callers then read the values through the int and string properties.
 * Every numeric value is kept in a CodeStage Anti-Cheat ObscuredInt backing field, so it stays
 * encoded in memory. It is converted back to a plain int on each get and re-encoded on each set.
 * The five text values are ordinary string auto-properties. There is no constructor logic, so a
 * new instance holds only defaults until LoadData is given a stream.
 */
namespace Data.Beans
{
    public class t_boxBean
    {
        /// <summary>
        /// Backing store for t_id. Every numeric column below repeats this pairing of a private
        /// ObscuredInt field with a public int property, and only the property is reachable from
        /// outside.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;
        public int t_id
        {
            // Each get converts the obscured value back to int anew rather than keeping a plain
            // copy, so repeated reads repeat that conversion.
            get
            {
                return (int)m_t_id;
            }
            // Each set wraps the incoming int in a fresh ObscuredInt with no range check, so zero
            // and negative values are stored as given.
            set
            {
                m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// Text columns like this one are plain strings, not obscured, and are null on a fresh
        /// instance until LoadData fills them.
        /// </summary>
        public string t_name { get; set; }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_quality;
        public int t_quality
        {
            get
            {
                return (int)m_t_quality;
            }
            set
            {
                m_t_quality = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_time;
        public int t_time
        {
            get
            {
                return (int)m_t_time;
            }
            set
            {
                m_t_time = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_duplicate;
        public int t_duplicate
        {
            get
            {
                return (int)m_t_duplicate;
            }
            set
            {
                m_t_duplicate = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_moneyType;
        public int t_moneyType
        {
            get
            {
                return (int)m_t_moneyType;
            }
            set
            {
                m_t_moneyType = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_money;
        public int t_money
        {
            get
            {
                return (int)m_t_money;
            }
            set
            {
                m_t_money = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// Reward pools come in five numbered slots, each pairing a pool id with the count field
        /// that follows it. LoadData reads each id immediately followed by its count, so a slot's
        /// two values sit side by side in the stream.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_pool_1_Id;
        public int t_reward_pool_1_Id
        {
            get
            {
                return (int)m_t_reward_pool_1_Id;
            }
            set
            {
                m_t_reward_pool_1_Id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_count_1;
        public int t_reward_count_1
        {
            get
            {
                return (int)m_t_reward_count_1;
            }
            set
            {
                m_t_reward_count_1 = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_pool_2_Id;
        public int t_reward_pool_2_Id
        {
            get
            {
                return (int)m_t_reward_pool_2_Id;
            }
            set
            {
                m_t_reward_pool_2_Id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_count_2;
        public int t_reward_count_2
        {
            get
            {
                return (int)m_t_reward_count_2;
            }
            set
            {
                m_t_reward_count_2 = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_pool_3_Id;
        public int t_reward_pool_3_Id
        {
            get
            {
                return (int)m_t_reward_pool_3_Id;
            }
            set
            {
                m_t_reward_pool_3_Id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_count_3;
        public int t_reward_count_3
        {
            get
            {
                return (int)m_t_reward_count_3;
            }
            set
            {
                m_t_reward_count_3 = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_pool_4_Id;
        public int t_reward_pool_4_Id
        {
            get
            {
                return (int)m_t_reward_pool_4_Id;
            }
            set
            {
                m_t_reward_pool_4_Id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_count_4;
        public int t_reward_count_4
        {
            get
            {
                return (int)m_t_reward_count_4;
            }
            set
            {
                m_t_reward_count_4 = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_pool_5_Id;
        public int t_reward_pool_5_Id
        {
            get
            {
                return (int)m_t_reward_pool_5_Id;
            }
            set
            {
                m_t_reward_pool_5_Id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_reward_count_5;
        public int t_reward_count_5
        {
            get
            {
                return (int)m_t_reward_count_5;
            }
            set
            {
                m_t_reward_count_5 = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// The activity start and end values are read between the fifth reward count and the first
        /// activity pool id. Nothing in this class compares them or checks that start comes before
        /// end.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_activity_start;
        public int t_activity_start
        {
            get
            {
                return (int)m_t_activity_start;
            }
            set
            {
                m_t_activity_start = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_activity_end;
        public int t_activity_end
        {
            get
            {
                return (int)m_t_activity_end;
            }
            set
            {
                m_t_activity_end = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// Unlike the regular reward slots, the five activity pool slots carry only an id, with no
        /// paired count field.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_activity_reward_pool_1_id;
        public int t_activity_reward_pool_1_id
        {
            get
            {
                return (int)m_t_activity_reward_pool_1_id;
            }
            set
            {
                m_t_activity_reward_pool_1_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_activity_reward_pool_2_id;
        public int t_activity_reward_pool_2_id
        {
            get
            {
                return (int)m_t_activity_reward_pool_2_id;
            }
            set
            {
                m_t_activity_reward_pool_2_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_activity_reward_pool_3_id;
        public int t_activity_reward_pool_3_id
        {
            get
            {
                return (int)m_t_activity_reward_pool_3_id;
            }
            set
            {
                m_t_activity_reward_pool_3_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_activity_reward_pool_4_id;
        public int t_activity_reward_pool_4_id
        {
            get
            {
                return (int)m_t_activity_reward_pool_4_id;
            }
            set
            {
                m_t_activity_reward_pool_4_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_activity_reward_pool_5_id;
        public int t_activity_reward_pool_5_id
        {
            get
            {
                return (int)m_t_activity_reward_pool_5_id;
            }
            set
            {
                m_t_activity_reward_pool_5_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// These four strings plus t_name make up the five text values. t_boxRewardBean also has a
        /// t_icon, but there it is an int, so the two are not interchangeable.
        /// </summary>
        public string t_icon { get; set; }
        public string t_icon_open { get; set; }
        public string t_bg_icon { get; set; }
        public string t_desc { get; set; }
        /// <summary>
        /// t_item is the last value in the record and the final read in LoadData, so any column
        /// added after it in the data must be read after that line.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_item;
        public int t_item
        {
            get
            {
                return (int)m_t_item;
            }
            set
            {
                m_t_item = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }

        /// <summary>
        /// Fills every field from the stream, one read per column, in record order: 1 int, the
        /// t_name string, 5 ints, 10 ints for the pool/count pairs, 2 activity ints, 5 activity
        /// pool ints, 4 strings and 1 final int. Each read advances the stream, so inserting,
        /// removing or reordering a read shifts every later value into the wrong field.
        /// </summary>
        public  void LoadData(DataInputStream dis)
        {
            // A null stream makes the call a no-op with no exception, and every field keeps what
            // it held before.
            if(dis != null)
            {
                // Assigning ReadInt's result straight to the backing field relies on ObscuredInt's
                // implicit conversion from int and skips the property setter. Any logic later
                // added to a setter will therefore not run during loading.
                m_t_id=dis.ReadInt();
                this.t_name=dis.ReadUTF();
                m_t_quality=dis.ReadInt();
                m_t_time=dis.ReadInt();
                m_t_duplicate=dis.ReadInt();
                m_t_moneyType=dis.ReadInt();
                m_t_money=dis.ReadInt();
                // Pool id, then count, five times. For example, stream ints 7, 3 here give
                // t_reward_pool_1_Id 7 and t_reward_count_1 3.
                m_t_reward_pool_1_Id=dis.ReadInt();
                m_t_reward_count_1=dis.ReadInt();
                m_t_reward_pool_2_Id=dis.ReadInt();
                m_t_reward_count_2=dis.ReadInt();
                m_t_reward_pool_3_Id=dis.ReadInt();
                m_t_reward_count_3=dis.ReadInt();
                m_t_reward_pool_4_Id=dis.ReadInt();
                m_t_reward_count_4=dis.ReadInt();
                m_t_reward_pool_5_Id=dis.ReadInt();
                m_t_reward_count_5=dis.ReadInt();
                m_t_activity_start=dis.ReadInt();
                m_t_activity_end=dis.ReadInt();
                m_t_activity_reward_pool_1_id=dis.ReadInt();
                m_t_activity_reward_pool_2_id=dis.ReadInt();
                m_t_activity_reward_pool_3_id=dis.ReadInt();
                m_t_activity_reward_pool_4_id=dis.ReadInt();
                m_t_activity_reward_pool_5_id=dis.ReadInt();
                // The four trailing strings are read in the order icon, icon_open, bg_icon, desc.
                // Swapping two of these reads keeps the read count the same but puts each text
                // into the other's property.
                this.t_icon=dis.ReadUTF();
                this.t_icon_open=dis.ReadUTF();
                this.t_bg_icon=dis.ReadUTF();
                this.t_desc=dis.ReadUTF();
                m_t_item=dis.ReadInt();
            }
        }
    }
}
