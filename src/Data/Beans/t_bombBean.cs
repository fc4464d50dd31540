/*
 * Holds one row of bomb item data, with integers kept in ObscuredInt fields behind int properties
 * and text kept in plain string auto-properties. LoadData fills the row from a DataInputStream in
 * one fixed sequence that mixes ReadInt and ReadUTF calls, so the kind of each read must match
 * what the stream holds at that point. Only the integer values are obscured in memory; name,
 * t_bg_icon, t_icon, t_desc and t_dontBuyTips are ordinary strings.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    /// <summary>
    /// As in the attribute table, each dashed label comes after the property it names, matching the
    /// labels in LoadData; voice, t_bg_icon and the unlock fields have none.
    /// </summary>
    public class t_bombBean
    {
        private ObscuredInt m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }

        //-----------------道具ID
        public string name { get; set; }

        //-----------------道具名称
        private ObscuredInt m_t_quality;
        public int t_quality
        {
            get { return m_t_quality; }
            set { m_t_quality = value; }
        }

        //-----------------道具品质
        private ObscuredInt m_t_mallId;
        public int t_mallId
        {
            get { return m_t_mallId; }
            set { m_t_mallId = value; }
        }

        //-----------------商城ID（用于商城显示）
        private ObscuredInt m_previewResId;
        public int previewResId
        {
            get { return m_previewResId; }
            set { m_previewResId = value; }
        }

        //------------------装备模型
        private ObscuredInt m_resId;
        public int resId
        {
            get { return m_resId; }
            set { m_resId = value; }
        }

        //------------------泡泡模型
        private ObscuredInt m_effectId;
        public int effectId
        {
            get { return m_effectId; }
            set { m_effectId = value; }
        }

        //------------------泡泡特效
        private ObscuredInt m_voice;
        public int voice
        {
            get { return m_voice; }
            set { m_voice = value; }
        }

        /// <summary>
        /// String values like this one are not obscured, and they stay null until LoadData or a
        /// caller sets them.
        /// </summary>
        public string t_bg_icon { get; set; }

        private ObscuredInt m_t_isHead;
        public int t_isHead
        {
            get { return m_t_isHead; }
            set { m_t_isHead = value; }
        }

        //-----------------遥控状态类型1是
        private ObscuredInt m_unlock1;
        /// <summary>
        /// unlock1 to unlock3 each pair with an _level field, and LoadData reads every pair back to
        /// back (unlock1, unlock1_level, unlock2, and so on), so these six reads must keep that
        /// interleaving.
        /// </summary>
        public int unlock1
        {
            get { return m_unlock1; }
            set { m_unlock1 = value; }
        }

        private ObscuredInt m_unlock1_level;
        public int unlock1_level
        {
            get { return m_unlock1_level; }
            set { m_unlock1_level = value; }
        }

        private ObscuredInt m_unlock2;
        public int unlock2
        {
            get { return m_unlock2; }
            set { m_unlock2 = value; }
        }

        private ObscuredInt m_unlock2_level;
        public int unlock2_level
        {
            get { return m_unlock2_level; }
            set { m_unlock2_level = value; }
        }

        private ObscuredInt m_unlock3;
        public int unlock3
        {
            get { return m_unlock3; }
            set { m_unlock3 = value; }
        }

        private ObscuredInt m_unlock3_level;
        public int unlock3_level
        {
            get { return m_unlock3_level; }
            set { m_unlock3_level = value; }
        }

        private ObscuredInt m_type;
        public int type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        //-------------------类型
        public string t_icon { get; set; }

        //-------------------图标
        private ObscuredInt m_t_maxLevel;
        public int t_maxLevel
        {
            get { return m_t_maxLevel; }
            set { m_t_maxLevel = value; }
        }

        //--------------------最大等级
        public string t_desc { get; set; }

        //--------------------描述
        private ObscuredInt m_t_isBuy;
        public int t_isBuy
        {
            get { return m_t_isBuy; }
            set { m_t_isBuy = value; }
        }

        //----------------------能否购买
        public string t_dontBuyTips { get; set; }

        //----------------------不能购买提示
        private ObscuredInt m_t_bombAreaType;
        public int t_bombAreaType
        {
            get { return m_t_bombAreaType; }
            set { m_t_bombAreaType = value; }
        }

        //-----------------炸弹范围类型（1：全屏，2：十字，3：米字）
        public void LoadData(DataInputStream dis)
        {
            // A null stream leaves every field as it was: zero for the integers and null for the
            // strings on a new instance.
            if (dis != null)
            {
                {//道具ID
                    // The reads run as follows: one int, the name string, six ints, the t_bg_icon
                    // string, eight ints ending with type, the t_icon string, t_maxLevel, the
                    // t_desc string, t_isBuy, the t_dontBuyTips string, and t_bombAreaType. That
                    // is eighteen ints and five strings. Reading a string where an int was
                    // written, or the reverse, misaligns every later value.
                    m_t_id = dis.ReadInt();
                }
                {//道具名称
                    name = dis.ReadUTF();
                }
                {//道具品质
                    m_t_quality = dis.ReadInt();
                }
                {//商城ID（用于商城显示）
                    m_t_mallId = dis.ReadInt();
                }
                {//装备模型
                    m_previewResId = dis.ReadInt();
                }
                {//泡泡模型
                    m_resId = dis.ReadInt();
                }
                {//泡泡特效
                    m_effectId = dis.ReadInt();
                }
                {
                    m_voice = dis.ReadInt();
                }
                {
                    // t_bg_icon is read between voice and t_isHead, where it is also declared;
                    // throughout this class the read order follows the declaration order.
                    t_bg_icon = dis.ReadUTF();
                }
                {//遥控状态类型1是
                    m_t_isHead = dis.ReadInt();
                }
                {
                    m_unlock1 = dis.ReadInt();
                }
                {
                    m_unlock1_level = dis.ReadInt();
                }
                {
                    m_unlock2 = dis.ReadInt();
                }
                {
                    m_unlock2_level = dis.ReadInt();
                }
                {
                    m_unlock3 = dis.ReadInt();
                }
                {
                    m_unlock3_level = dis.ReadInt();
                }
                {//类型
                    m_type = dis.ReadInt();
                }
                {//图标
                    t_icon = dis.ReadUTF();
                }
                {//最大等级
                    m_t_maxLevel = dis.ReadInt();
                }
                {//描述
                    t_desc = dis.ReadUTF();
                }
                {//能否购买
                    m_t_isBuy = dis.ReadInt();
                }
                {//不能购买提示
                    t_dontBuyTips = dis.ReadUTF();
                }
                {//炸弹范围类型
                    // This is the last read, so a row ends with t_bombAreaType.
                    m_t_bombAreaType = dis.ReadInt();
                }
            }
        }
    }
}
