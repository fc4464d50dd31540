/*
 * Holds one row of the task table: type codes, unlock conditions, three generic completion
 * parameters, rewards, refresh and time window values, display options and text. Integers are kept
 * in ObscuredInt fields behind int properties, and text is kept in string properties. LoadData
 * fills all 21 columns from a DataInputStream in one fixed sequence of seventeen integers and four
 * strings, and that sequence is the record layout any reader of the table must follow.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    /// <summary>
    /// No values are interpreted here; the meaning of each finish parameter, the refresh code and
    /// the time fields is left to the code that reads the properties.
    /// </summary>
    public class t_taskBean
    { 
        //#编号  
        private ObscuredInt m_t_id;          //#编号  
        //#主任务类型  
        private ObscuredInt m_t_mainType;          //#主任务类型  
        //#任务名字  
        public String t_name { get; set; }          //#任务名字  
        //#任务描述  
        public String t_des { get; set; }          //#任务描述  
        //#任务类型  
        private ObscuredInt m_t_type;          //#任务类型  
        //#任务开始等级  
        private ObscuredInt m_t_open_level;          //#任务开始等级  
        //#任务开启前提(前置任务)  
        private ObscuredInt m_t_open_finishtask;          //#任务开启前提(前置任务)  
        //#条件参数1 通用  
        private ObscuredInt m_t_finish_param_1;          //#条件参数1 通用  
        //#条件参数2 通用  
        private ObscuredInt m_t_finish_param_2;          //#条件参数2 通用  
        //#条件参数3 通用  
        private ObscuredInt m_t_finish_param_3;          //#条件参数3 通用  
        //#任务奖励道具  
        public String t_award_item { get; set; }          //#任务奖励道具  
        //#奖励货币类型  
        private ObscuredInt m_t_award_money_type;          //#奖励货币类型  
        //#任务金钱奖励  
        private ObscuredInt m_t_award_money;          //#任务金钱奖励  
        //#任务经验奖励  
        private ObscuredInt m_t_award_exp;          //#任务经验奖励  
        //#任务积分奖励  
        private ObscuredInt m_t_award_point;          //#任务积分奖励  
        //#任务刷新方式从PrefabsK7KeyName.TIMEREFRESH_TYPE_00至PrefabsK7KeyName.TIMEREFRESH_TYPE_21  
        private ObscuredInt m_t_refresh_type;          //#任务刷新方式从PrefabsK7KeyName.TIMEREFRESH_TYPE_00至PrefabsK7KeyName.TIMEREFRESH_TYPE_21  
        //#任务开始时间  
        private ObscuredInt m_t_start_time;          //#任务开始时间  
        //#任务结束时间  
        private ObscuredInt m_t_end_time;          //#任务结束时间  
        //#任务跳转页面  
        private ObscuredInt m_t_jump_page;          //#任务跳转页面  
        //#任务进行过程中显示什么类型  
        private ObscuredInt m_t_showType;          //#任务进行过程中显示什么类型  
        //#任务图标  
        public String t_taskicon { get; set; }          //#任务图标  


        /// <summary>
        /// Each int property converts implicitly to and from its ObscuredInt field; t_id comes
        /// first in every record.
        /// </summary>
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }          //#编号  
        public int t_mainType { get { return m_t_mainType; } set { m_t_mainType = value; } }          //#主任务类型  
        public int t_type { get { return m_t_type; } set { m_t_type = value; } }          //#任务类型  
        public int t_open_level { get { return m_t_open_level; } set { m_t_open_level = value; } }          //#任务开始等级  
        public int t_open_finishtask { get { return m_t_open_finishtask; } set { m_t_open_finishtask = value; } }          //#任务开启前提(前置任务)  
        /// <summary>
        /// The three finish parameters are stored as plain integers with no meaning attached here.
        /// </summary>
        public int t_finish_param_1 { get { return m_t_finish_param_1; } set { m_t_finish_param_1 = value; } }          //#条件参数1 通用  
        public int t_finish_param_2 { get { return m_t_finish_param_2; } set { m_t_finish_param_2 = value; } }          //#条件参数2 通用  
        public int t_finish_param_3 { get { return m_t_finish_param_3; } set { m_t_finish_param_3 = value; } }          //#条件参数3 通用  
        public int t_award_money_type { get { return m_t_award_money_type; } set { m_t_award_money_type = value; } }          //#奖励货币类型  
        public int t_award_money { get { return m_t_award_money; } set { m_t_award_money = value; } }          //#任务金钱奖励  
        public int t_award_exp { get { return m_t_award_exp; } set { m_t_award_exp = value; } }          //#任务经验奖励  
        public int t_award_point { get { return m_t_award_point; } set { m_t_award_point = value; } }          //#任务积分奖励  
        public int t_refresh_type { get { return m_t_refresh_type; } set { m_t_refresh_type = value; } }          //#任务刷新方式从PrefabsK7KeyName.TIMEREFRESH_TYPE_00至PrefabsK7KeyName.TIMEREFRESH_TYPE_21  
        /// <summary>
        /// Start and end times are whole ints as read; nothing here checks that the end is after
        /// the start or converts them to dates.
        /// </summary>
        public int t_start_time { get { return m_t_start_time; } set { m_t_start_time = value; } }          //#任务开始时间  
        public int t_end_time { get { return m_t_end_time; } set { m_t_end_time = value; } }          //#任务结束时间  
        public int t_jump_page { get { return m_t_jump_page; } set { m_t_jump_page = value; } }          //#任务跳转页面  
        public int t_showType { get { return m_t_showType; } set { m_t_showType = value; } }          //#任务进行过程中显示什么类型  



        /// <summary>
        /// Reads one record; every call consumes the next value, so the statement order must match
        /// the data exactly, and a change here changes the layout for all records after it.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            // A null stream leaves the object unchanged and throws nothing.
            if (dis != null)
            {
                this.m_t_id = dis.ReadInt();  //#编号  
                this.m_t_mainType = dis.ReadInt();  //#主任务类型  
                // Two strings follow the first two integers: for example the third and fourth
                // values read are t_name and t_des.
                this.t_name = dis.ReadUTF();  //#任务名字  
                this.t_des = dis.ReadUTF();  //#任务描述  
                this.m_t_type = dis.ReadInt();  //#任务类型  
                this.m_t_open_level = dis.ReadInt();  //#任务开始等级  
                this.m_t_open_finishtask = dis.ReadInt();  //#任务开启前提(前置任务)  
                this.m_t_finish_param_1 = dis.ReadInt();  //#条件参数1 通用  
                this.m_t_finish_param_2 = dis.ReadInt();  //#条件参数2 通用  
                this.m_t_finish_param_3 = dis.ReadInt();  //#条件参数3 通用  
                // t_award_item is read as a string rather than an integer, so it sits between
                // t_finish_param_3 and t_award_money_type in the layout.
                this.t_award_item = dis.ReadUTF();  //#任务奖励道具  
                this.m_t_award_money_type = dis.ReadInt();  //#奖励货币类型  
                this.m_t_award_money = dis.ReadInt();  //#任务金钱奖励  
                this.m_t_award_exp = dis.ReadInt();  //#任务经验奖励  
                this.m_t_award_point = dis.ReadInt();  //#任务积分奖励  
                this.m_t_refresh_type = dis.ReadInt();  //#任务刷新方式从PrefabsK7KeyName.TIMEREFRESH_TYPE_00至PrefabsK7KeyName.TIMEREFRESH_TYPE_21  
                this.m_t_start_time = dis.ReadInt();  //#任务开始时间  
                this.m_t_end_time = dis.ReadInt();  //#任务结束时间  
                this.m_t_jump_page = dis.ReadInt();  //#任务跳转页面  
                this.m_t_showType = dis.ReadInt();  //#任务进行过程中显示什么类型  
                // t_taskicon is the 21st and last value; any reader exception partway through the
                // record is not caught here and leaves the earlier fields overwritten.
                this.t_taskicon = dis.ReadUTF();  //#任务图标  

            }
        }
    }
}
