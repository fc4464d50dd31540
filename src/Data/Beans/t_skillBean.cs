/*
 * Holds one row of the skill table. Numeric columns live in ObscuredInt fields exposed through int
 * properties, and text columns live in auto string properties. An instance starts empty and gets
 * its values from LoadData, which pulls 24 values from a DataInputStream in a fixed sequence of
 * four strings interleaved with twenty integers. That read sequence, not the declaration order of
 * the fields, defines the record layout, so reading many skills from one stream relies on each
 * call consuming exactly one record.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    /// <summary>
    /// Nothing here checks ranges or cross-references, so codes such as the target kind, skill type
    /// or buff number are kept exactly as read.
    /// </summary>
    public class t_skillBean
    { 
        //#编号  
        private ObscuredInt m_t_id;          //#编号
        //#介绍  
        public String t_introduce { get; set; }          //#介绍  
        //#图标  
        public String t_icon { get; set; }          //#图标  
        //#技能说明  
        public String t_explain { get; set; }          //#技能说明  
        //动作编号  
        private ObscuredInt m_t_action;          //动作编号  
        //#声音编号  
        private ObscuredInt m_t_sound;          //#声音编号  
        //#动作编号  
        private ObscuredInt m_t_hit_action;          //#   动作编号  
        //#刀光  
        public String t_hit_sound { get; set; }          //#刀光  
        //#技能特效编号  
        private ObscuredInt m_t_skill_effect;          //#技能特效编号  
        //#技能受击特效  
        private ObscuredInt m_t_skillGethit_effect;          //#技能受击特效  
        //#技能特效位置  
        private ObscuredInt m_t_skill_effect_postion;          //#技能特效位置  
        //#消耗MP  
        private ObscuredInt m_t_cost_mp;          //#消耗MP  
        //#冷却时间  
        private ObscuredInt m_t_cooldown;          //#冷却时间  
        //#技能吟唱时间  
        private ObscuredInt m_t_SingTime;          //#技能吟唱时间  
        //#   使用目标(1.敌人，2.友方单位，3.自己，4.攻击自己(用于不移动技能)，5.在区域内找敌人，6.友军随机)  
        private ObscuredInt m_t_use_target;          //#   使用目标(1.敌人，2.友方单位，3.自己，4.攻击自己(用于不移动技能)，5.在区域内找敌人，6.友军随机)  
        //#附加BUFF编号，不需要添加BUFF则填0  
        private ObscuredInt m_add_buff;          //#附加BUFF编号，不需要添加BUFF则填0  
        //#是否带有攻击判定  
        private ObscuredInt m_t_is_cross;          //#是否带有攻击判定  
        //#   技能攻击类型(1物理2魔法3辅助)  
        private ObscuredInt m_t_skill_type;          //#   技能攻击类型(1物理2魔法3辅助)  
        //#   是否位移(位移距离，0为不位移不带碰撞)  
        private ObscuredInt m_t_move_area;          //#   是否位移(位移距离，0为不位移不带碰撞)  
        //#   是否位移速度(固定，0为瞬间移动)  

        //#   是否位移(位移距离，0为不位移不带碰撞)  
        private ObscuredInt m_t_move_speed;          //#   是否位移(位移距离，0为不位移不带碰撞)  
        //#   最远攻击距离(0为只能充当攻击目标出现)  
        private ObscuredInt m_max_area;          //#   最远攻击距离(0为只能充当攻击目标出现)  
        //#   是否AOE 0无 1是  
        private ObscuredInt m_area_type;          //#   是否AOE 0无 1是  
        //#   是否位移(预设比例)  
        private ObscuredInt m_param1;          //#   是否位移(预设比例)  
        //#   是否位移(预设比例)  
        private ObscuredInt m_param2;          //#   是否位移(预设比例)  


        /// <summary>
        /// Each int property converts implicitly between int and its ObscuredInt backing field on
        /// get and set, so callers work with plain ints; t_id is the first value of each record.
        /// </summary>
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }          //#编号  
        public int t_action { get { return m_t_action; } set { m_t_action = value; } }          //动作编号  
        public int t_sound { get { return m_t_sound; } set { m_t_sound = value; } }          //#声音编号  
        public int t_hit_action { get { return m_t_hit_action; } set { m_t_hit_action = value; } }          //#动作编号  
        public int t_skill_effect { get { return m_t_skill_effect; } set { m_t_skill_effect = value; } }          //#技能特效编号  
        public int t_skillGethit_effect { get { return m_t_skillGethit_effect; } set { m_t_skillGethit_effect = value; } }          //#技能受击特效  
        public int t_skill_effect_postion { get { return m_t_skill_effect_postion; } set { m_t_skill_effect_postion = value; } }          //#技能特效位置  
        public int t_cost_mp { get { return m_t_cost_mp; } set { m_t_cost_mp = value; } }          //#消耗MP  
        public int t_cooldown { get { return m_t_cooldown; } set { m_t_cooldown = value; } }          //#冷却时间  
        public int t_SingTime { get { return m_t_SingTime; } set { m_t_SingTime = value; } }          //#技能吟唱时间  
        /// <summary>
        /// Kept as a raw code; no check limits it to the listed values, so an unlisted code passes
        /// through unchanged.
        /// </summary>
        public int t_use_target { get { return m_t_use_target; } set { m_t_use_target = value; } }          //#   使用目标(1.敌人，2.友方单位，3.自己，4.攻击自己(用于不移动技能)，5.在区域内找敌人，6.友军随机)  
        public int add_buff { get { return m_add_buff; } set { m_add_buff = value; } }          //#附加BUFF编号，不需要添加BUFF则填0  
        public int t_is_cross { get { return m_t_is_cross; } set { m_t_is_cross = value; } }          //#是否带有攻击判定  
        public int t_skill_type { get { return m_t_skill_type; } set { m_t_skill_type = value; } }          //#   技能攻击类型(1物理2魔法3辅助)  
        public int t_move_area { get { return m_t_move_area; } set { m_t_move_area = value; } }          //#   是否位移(位移距离，0为不位移不带碰撞)  
        public int t_move_speed { get { return m_t_move_speed; } set { m_t_move_speed = value; } }          //#   是否位移(位移距离，0为不位移不带碰撞)  
        public int max_area { get { return m_max_area; } set { m_max_area = value; } }          //#   最远攻击距离(0为只能充当攻击目标出现)  
        public int area_type { get { return m_area_type; } set { m_area_type = value; } }          //#   是否AOE 0无 1是  
        public int param1 { get { return m_param1; } set { m_param1 = value; } }          //#   是否位移(预设比例)  
        public int param2 { get { return m_param2; } set { m_param2 = value; } }          //#   是否位移(预设比例)  



        /// <summary>
        /// Every ReadInt or ReadUTF call consumes the next value, so these statements must stay in
        /// the order the data was written; moving, adding or removing one shifts every later column
        /// and misaligns the rest of this record and all records after it.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            // With a null stream the call does nothing and the object keeps whatever values it
            // already had, with no exception.
            if (dis != null)
            {
                // Assigning the read int to the backing field goes through the ObscuredInt
                // implicit conversion, the same one the property setters use.
                this.m_t_id = dis.ReadInt();  //#编号  
                // Strings are positional too: for example the second through fourth values are
                // t_introduce, t_icon and t_explain, and the fifth is the integer t_action.
                this.t_introduce = dis.ReadUTF();  //#介绍  
                this.t_icon = dis.ReadUTF();  //#图标  
                this.t_explain = dis.ReadUTF();  //#技能说明  
                this.m_t_action = dis.ReadInt();  //动作编号  
                this.m_t_sound = dis.ReadInt();  //#声音编号  
                this.m_t_hit_action = dis.ReadInt();  //#   动作编号  
                // This is the one string column in the middle of the integer run; reading it as an
                // integer would misread everything after it.
                this.t_hit_sound = dis.ReadUTF();  //#刀光  
                this.m_t_skill_effect = dis.ReadInt();  //#技能特效编号  
                this.m_t_skillGethit_effect = dis.ReadInt();  //#技能受击特效  
                this.m_t_skill_effect_postion = dis.ReadInt();  //#技能特效位置  
                this.m_t_cost_mp = dis.ReadInt();  //#消耗MP  
                this.m_t_cooldown = dis.ReadInt();  //#冷却时间  
                this.m_t_SingTime = dis.ReadInt();  //#技能吟唱时间  
                this.m_t_use_target = dis.ReadInt();  //#   使用目标(1.敌人，2.友方单位，3.自己，4.攻击自己(用于不移动技能)，5.在区域内找敌人，6.友军随机)  
                this.m_add_buff = dis.ReadInt();  //#附加BUFF编号，不需要添加BUFF则填0  
                this.m_t_is_cross = dis.ReadInt();  //#是否带有攻击判定  
                this.m_t_skill_type = dis.ReadInt();  //#   技能攻击类型(1物理2魔法3辅助)  
                this.m_t_move_area = dis.ReadInt();  //#   是否位移(位移距离，0为不位移不带碰撞)  
                this.m_t_move_speed = dis.ReadInt();  //#   是否位移(位移距离，0为不位移不带碰撞)  
                this.m_max_area = dis.ReadInt();  //#   最远攻击距离(0为只能充当攻击目标出现)  
                this.m_area_type = dis.ReadInt();  //#   是否AOE 0无 1是  
                this.m_param1 = dis.ReadInt();  //#   是否位移(预设比例)  
                // Last of the 24 values; no exception raised by the reader partway through a
                // record is caught here, so it reaches the caller with the earlier fields already
                // overwritten.
                this.m_param2 = dis.ReadInt();  //#   是否位移(预设比例)  

            }
        }
    }
}
