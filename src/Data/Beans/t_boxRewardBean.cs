/*
 * Holds one reward record read from a binary stream. LoadData reads 8 ints and 1 string in fixed
 * order into the backing fields. The int properties decode their ObscuredInt fields on each get
 * and re-encode them on each set, and only t_name is kept as a plain string.
 */
namespace Data.Beans
{
    public class t_boxRewardBean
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
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_rewardId;
        public int rewardId
        {
            get
            {
                return (int)m_rewardId;
            }
            set
            {
                m_rewardId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_itemId;
        public int t_itemId
        {
            get
            {
                return (int)m_t_itemId;
            }
            set
            {
                m_t_itemId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        public string t_name { get; set; }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_count;
        public int t_count
        {
            get
            {
                return (int)m_t_count;
            }
            set
            {
                m_t_count = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// Here t_icon is an int, unlike t_boxBean, where t_icon is a string.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_icon;
        public int t_icon
        {
            get
            {
                return (int)m_t_icon;
            }
            set
            {
                m_t_icon = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_best_reward;
        public int t_best_reward
        {
            get
            {
                return (int)m_t_best_reward;
            }
            set
            {
                m_t_best_reward = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_server_cd;
        public int t_server_cd
        {
            get
            {
                return (int)m_t_server_cd;
            }
            set
            {
                m_t_server_cd = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_player_cd;
        public int t_player_cd
        {
            get
            {
                return (int)m_t_player_cd;
            }
            set
            {
                m_t_player_cd = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }

        /// <summary>
        /// Reads t_id, rewardId and t_itemId as ints, then t_name as a string, then the five
        /// remaining ints from t_count to t_player_cd. A null stream leaves every field unchanged.
        /// The reads assign the backing fields directly through ObscuredInt's implicit conversion,
        /// so the setters are not involved.
        /// </summary>
        public  void LoadData(DataInputStream dis)
        {
            if(dis != null)
            {
                m_t_id=dis.ReadInt();
                m_rewardId=dis.ReadInt();
                m_t_itemId=dis.ReadInt();
                // t_name is the fourth value in the record, so this read must stay between the
                // t_itemId and t_count reads, or every later int shifts by one field.
                this.t_name=dis.ReadUTF();
                m_t_count=dis.ReadInt();
                m_t_icon=dis.ReadInt();
                m_t_best_reward=dis.ReadInt();
                m_t_server_cd=dis.ReadInt();
                m_t_player_cd=dis.ReadInt();
            }
        }
    }
}
