/*
 * Holds one row of the switch table as two ObscuredInt values, an id and a control number, exposed
 * as int properties and filled by LoadData in that order.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_switchBean
    { 
        //#编号  
        private ObscuredInt m_t_id;          //#编号  
        //#开关编号  
        private ObscuredInt m_t_switch_control;          //#开关编号  


        public int t_id { get { return m_t_id; } set { m_t_id = value; } }          //#编号  
        public int t_switch_control { get { return m_t_switch_control; } set { m_t_switch_control = value; } }          //#开关编号  



        /// <summary>
        /// A null stream leaves both values unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                this.m_t_id = dis.ReadInt();  //#编号  
                this.m_t_switch_control = dis.ReadInt();  //#开关编号  

            }
        }
    }
}
