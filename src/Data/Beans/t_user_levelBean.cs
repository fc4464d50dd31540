/*
 * Holds one row of the user level table: three ObscuredInt values exposed as int properties and
 * read by LoadData in the order level, exp, boxHole.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_user_levelBean
    { 
        //#等级ID  
        private ObscuredInt m_t_level;          //#等级ID  
        //#等级所需经验  
        private ObscuredInt m_t_exp;          //#等级所需经验  
        //#助战英雄开启数  
        private ObscuredInt m_t_boxHole;          //#助战英雄开启数  


        /// <summary>
        /// This table has no t_id; t_level is the first value of each record.
        /// </summary>
        public int t_level { get { return m_t_level; } set { m_t_level = value; } }          //#等级ID  
        public int t_exp { get { return m_t_exp; } set { m_t_exp = value; } }          //#等级所需经验  
        public int t_boxHole { get { return m_t_boxHole; } set { m_t_boxHole = value; } }          //#助战英雄开启数  



        /// <summary>
        /// A null stream leaves the values unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                this.m_t_level = dis.ReadInt();  //#等级ID  
                this.m_t_exp = dis.ReadInt();  //#等级所需经验  
                this.m_t_boxHole = dis.ReadInt();  //#助战英雄开启数  

            }
        }
    }
}
