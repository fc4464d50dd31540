/*
 * Holds one row of a table of nineteen integer stats, which LoadData fills from a DataInputStream
 * and callers then read through plain int properties. Each value is kept in an ObscuredInt field,
 * and its property converts it implicitly to and from int on every get and set, so callers never
 * handle the obscured form. LoadData reads the values one after another with no tags or lengths
 * between them, so it expects a stream positioned at the start of a row.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    /// <summary>
    /// Each dashed label in this class sits below the property it names, as the matching labels
    /// inside LoadData show; for example, the first label belongs to t_id, not to t_hp beneath it.
    /// </summary>
    public class t_attributeBean
    {
        /// <summary>
        /// Backing field for t_id; like every field here it holds zero on a new instance until
        /// LoadData or the setter assigns it.
        /// </summary>
        private ObscuredInt m_t_id;
        public int t_id
        {
            // The getter turns the ObscuredInt back into a plain int on each read and the setter
            // wraps the new value, so writes through the property also land in obscured form.
            get { return m_t_id; }
            set { m_t_id = value; }
        }

        //------------------------序号
        private ObscuredInt m_t_hp;
        public int t_hp
        {
            get { return m_t_hp; }
            set { m_t_hp = value; }
        }

        //------------------------血量基础值
        private ObscuredInt m_t_hp_max;
        /// <summary>
        /// Base and maximum values are stored exactly as loaded; nothing in this class keeps t_hp
        /// at or below t_hp_max, and the same holds for the other base and max pairs.
        /// </summary>
        public int t_hp_max
        {
            get { return m_t_hp_max; }
            set { m_t_hp_max = value; }
        }

        //------------------------血量最大值
        private ObscuredInt m_t_mp_base;
        public int t_mp_base
        {
            get { return m_t_mp_base; }
            set { m_t_mp_base = value; }
        }

        //------------------------基础蓝量
        private ObscuredInt m_t_mp_max;
        public int t_mp_max
        {
            get { return m_t_mp_max; }
            set { m_t_mp_max = value; }
        }

        //------------------------蓝量最大值
        private ObscuredInt m_t_mp_recovery;
        public int t_mp_recovery
        {
            get { return m_t_mp_recovery; }
            set { m_t_mp_recovery = value; }
        }

        //------------------------蓝量回复
        private ObscuredInt m_t_speed_base;
        public int t_speed_base
        {
            get { return m_t_speed_base; }
            set { m_t_speed_base = value; }
        }

        //------------------------移动速度
        private ObscuredInt m_t_speed_max;
        public int t_speed_max
        {
            get { return m_t_speed_max; }
            set { m_t_speed_max = value; }
        }

        //------------------------移动速度最大值
        private ObscuredInt m_t_popocount;
        public int t_popocount
        {
            get { return m_t_popocount; }
            set { m_t_popocount = value; }
        }

        //------------------------泡泡数量
        private ObscuredInt m_t_popocount_max;
        public int t_popocount_max
        {
            get { return m_t_popocount_max; }
            set { m_t_popocount_max = value; }
        }

        //-------------------------泡泡数量最大值
        private ObscuredInt m_t_popo_damage_area;
        public int t_popo_damage_area
        {
            get { return m_t_popo_damage_area; }
            set { m_t_popo_damage_area = value; }
        }

        //-------------------------泡泡爆炸范围
        private ObscuredInt m_t_popo_damage_area_max;
        public int t_popo_damage_area_max
        {
            get { return m_t_popo_damage_area_max; }
            set { m_t_popo_damage_area_max = value; }
        }

        //--------------------------泡泡爆炸范围最大值
        private ObscuredInt m_t_critical_rate;
        public int t_critical_rate
        {
            get { return m_t_critical_rate; }
            set { m_t_critical_rate = value; }
        }

        //-------------------------暴击率
        private ObscuredInt m_t_critical_addtion;
        public int t_critical_addtion
        {
            get { return m_t_critical_addtion; }
            set { m_t_critical_addtion = value; }
        }

        //------------------------暴击加成
        private ObscuredInt m_t_boom_attack;
        public int t_boom_attack
        {
            get { return m_t_boom_attack; }
            set { m_t_boom_attack = value; }
        }

        //------------------------泡泡攻击
        private ObscuredInt m_t_touch_attack;
        public int t_touch_attack
        {
            get { return m_t_touch_attack; }
            set { m_t_touch_attack = value; }
        }

        //------------------------接触攻击
        private ObscuredInt m_t_bomb_defence;
        public int t_bomb_defence
        {
            get { return m_t_bomb_defence; }
            set { m_t_bomb_defence = value; }
        }

        //------------------------泡泡防御
        private ObscuredInt m_t_touch_defence;
        public int t_touch_defence
        {
            get { return m_t_touch_defence; }
            set { m_t_touch_defence = value; }
        }

        //------------------------接触防御
        private ObscuredInt m_t_bomb_luck;
        public int t_bomb_luck
        {
            get { return m_t_bomb_luck; }
            set { m_t_bomb_luck = value; }
        }

        //------------------------幸运值
        public void LoadData(DataInputStream dis)
        {
            // With a null stream the method returns without touching any field, so earlier values
            // stay in place (all zero on a new instance).
            if (dis != null)
            {
                {//序号
                    // Reads are positional: each ReadInt takes the next integer, so this block
                    // order must match the order the values were written. Inserting, removing or
                    // swapping a block shifts every later field. Here the read order equals the
                    // declaration order, so nineteen integers fill t_id first through t_bomb_luck
                    // last.
                    m_t_id = dis.ReadInt();
                }
                {//血量基础值
                    m_t_hp = dis.ReadInt();
                }
                {//血量最大值
                    m_t_hp_max = dis.ReadInt();
                }
                {//基础蓝量
                    m_t_mp_base = dis.ReadInt();
                }
                {//蓝量最大值
                    m_t_mp_max = dis.ReadInt();
                }
                {//蓝量回复
                    m_t_mp_recovery = dis.ReadInt();
                }
                {//移动速度
                    m_t_speed_base = dis.ReadInt();
                }
                {//移动速度最大值
                    m_t_speed_max = dis.ReadInt();
                }
                {//泡泡数量
                    m_t_popocount = dis.ReadInt();
                }
                {//泡泡数量最大值
                    m_t_popocount_max = dis.ReadInt();
                }
                {//泡泡爆炸范围
                    m_t_popo_damage_area = dis.ReadInt();
                }
                {//泡泡爆炸范围最大值
                    m_t_popo_damage_area_max = dis.ReadInt();
                }
                {//暴击率
                    m_t_critical_rate = dis.ReadInt();
                }
                {//暴击加成
                    m_t_critical_addtion = dis.ReadInt();
                }
                {//泡泡攻击
                    m_t_boom_attack = dis.ReadInt();
                }
                {//接触攻击
                    m_t_touch_attack = dis.ReadInt();
                }
                {//泡泡防御
                    m_t_bomb_defence = dis.ReadInt();
                }
                {//接触防御
                    m_t_touch_defence = dis.ReadInt();
                }
                {//幸运值
                    // t_bomb_luck is the nineteenth and final read, so any data that follows in
                    // the stream begins right after this value.
                    m_t_bomb_luck = dis.ReadInt();
                }
            }
        }
    }
}
