/*
 * Holds one row of per-level bomb data, with every integer kept in an ObscuredInt field behind an
 * int property and one plain string description. LoadData fills the row from a DataInputStream
 * with eighteen ReadInt calls followed by a single ReadUTF. Unlike the sibling tables, the read
 * order differs from the declaration order, because t_attributeDesc is declared right after
 * t_attributeId but read last, after coin_count.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    /// <summary>
    /// In this class each dashed label sits above the property it names, which is the reverse of
    /// the sibling tables; the labels inside LoadData confirm the pairing, for example level with
    /// its label.
    /// </summary>
    public class t_bomb_levelBean
    {
        private ObscuredInt m_id;
        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private ObscuredInt m_modelId;
        public int modelId
        {
            get { return m_modelId; }
            set { m_modelId = value; }
        }

        //------------------等级
        private ObscuredInt m_level;
        public int level
        {
            get { return m_level; }
            set { m_level = value; }
        }

        //------------------炸弹爆炸时间
        private ObscuredInt m_time;
        public int time
        {
            get { return m_time; }
            set { m_time = value; }
        }

        //-------------------解锁
        private ObscuredInt m_t_lock;
        public int t_lock
        {
            get { return m_t_lock; }
            set { m_t_lock = value; }
        }

        //-------------------炸弹爆炸范围
        private ObscuredInt m_bomb_area;
        public int bomb_area
        {
            get { return m_bomb_area; }
            set { m_bomb_area = value; }
        }

        //--------------------炸弹爆炸伤害力
        private ObscuredInt m_power;
        public int power
        {
            get { return m_power; }
            set { m_power = value; }
        }

        //-------------------炸弹属性ID
        private ObscuredInt m_t_attributeId;
        public int t_attributeId
        {
            get { return m_t_attributeId; }
            set { m_t_attributeId = value; }
        }

        //-------------------炸弹属性描述
        public string t_attributeDesc { get; set; }

        //--------------------炸弹强化所需物品1
        private ObscuredInt m_smelt1;
        /// <summary>
        /// smelt1 to smelt4 each pair with a _count field, and LoadData reads them interleaved
        /// (smelt1, smelt1_count, smelt2, and so on), so these eight reads must keep that
        /// alternation.
        /// </summary>
        public int smelt1
        {
            get { return m_smelt1; }
            set { m_smelt1 = value; }
        }

        private ObscuredInt m_smelt1_count;
        public int smelt1_count
        {
            get { return m_smelt1_count; }
            set { m_smelt1_count = value; }
        }

        private ObscuredInt m_smelt2;
        public int smelt2
        {
            get { return m_smelt2; }
            set { m_smelt2 = value; }
        }

        private ObscuredInt m_smelt2_count;
        public int smelt2_count
        {
            get { return m_smelt2_count; }
            set { m_smelt2_count = value; }
        }

        private ObscuredInt m_smelt3;
        public int smelt3
        {
            get { return m_smelt3; }
            set { m_smelt3 = value; }
        }

        private ObscuredInt m_smelt3_count;
        public int smelt3_count
        {
            get { return m_smelt3_count; }
            set { m_smelt3_count = value; }
        }

        private ObscuredInt m_smelt4;
        public int smelt4
        {
            get { return m_smelt4; }
            set { m_smelt4 = value; }
        }

        private ObscuredInt m_smelt4_count;
        public int smelt4_count
        {
            get { return m_smelt4_count; }
            set { m_smelt4_count = value; }
        }

        //-------------------强化费用
        private ObscuredInt m_coin_type;
        /// <summary>
        /// coin_type and coin_count form one more pair, read back to back just before the
        /// description string.
        /// </summary>
        public int coin_type
        {
            get { return m_coin_type; }
            set { m_coin_type = value; }
        }

        private ObscuredInt m_coin_count;
        public int coin_count
        {
            get { return m_coin_count; }
            set { m_coin_count = value; }
        }

        public void LoadData(DataInputStream dis)
        {
            // With a null stream no field changes, so a new instance keeps zeros and a null
            // description.
            if (dis != null)
            {
                {
                    // Each call takes the next value from the stream, so moving, adding or
                    // dropping a block shifts every field read after it.
                    m_id = dis.ReadInt();
                }
                {
                    m_modelId = dis.ReadInt();
                }
                {//等级
                    m_level = dis.ReadInt();
                }
                {//炸弹爆炸时间
                    m_time = dis.ReadInt();
                }
                {//解锁
                    m_t_lock = dis.ReadInt();
                }
                {//炸弹爆炸范围
                    m_bomb_area = dis.ReadInt();
                }
                {//炸弹爆炸伤害力
                    m_power = dis.ReadInt();
                }
                {//炸弹属性ID
                    m_t_attributeId = dis.ReadInt();
                }
                {//炸弹强化所需物品1
                    m_smelt1 = dis.ReadInt();
                }
                {
                    m_smelt1_count = dis.ReadInt();
                }
                {
                    m_smelt2 = dis.ReadInt();
                }
                {
                    m_smelt2_count = dis.ReadInt();
                }
                {
                    m_smelt3 = dis.ReadInt();
                }
                {
                    m_smelt3_count = dis.ReadInt();
                }
                {
                    m_smelt4 = dis.ReadInt();
                }
                {
                    m_smelt4_count = dis.ReadInt();
                }
                {//强化费用
                    m_coin_type = dis.ReadInt();
                }
                {
                    m_coin_count = dis.ReadInt();
                }
                {//炸弹属性描述
                    // t_attributeDesc is read last even though it is declared before smelt1;
                    // moving this block up to match the declarations would make it read the data
                    // that holds smelt1.
                    t_attributeDesc = dis.ReadUTF();
                }
            }
        }
    }
}
