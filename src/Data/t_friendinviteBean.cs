/*
 * Holds one record of a seven-column table. Its five integer columns live in ObscuredInt fields,
 * stored encrypted and exposed as int properties. Its two string columns are plain
 * auto-properties. LoadData fills all seven from a DataInputStream in one fixed order.
 */
using Data;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Data {
	namespace Beans {
		public class t_friendinviteBean
        {        
             /// <summary>
             /// Encrypted backing field. The int property converts on get and set, like the other
             /// ObscuredInt pairs here.
             /// </summary>
             private ObscuredInt m_t_id;
                public int t_id
                {
                      get { return m_t_id; }
                      set { m_t_id = value; }
                }
                      
                public string t_title { get; set; }
                      
             private ObscuredInt m_t_type;
                public int t_type
                {
                      get { return m_t_type; }
                      set { m_t_type = value; }
                }
                      
             private ObscuredInt m_t_parm;
                public int t_parm
                {
                      get { return m_t_parm; }
                      set { m_t_parm = value; }
                }
                      
                /// <summary>
                /// Stored exactly as read. No parsing happens here.
                /// </summary>
                public string t_award_item { get; set; }
                      
             private ObscuredInt m_t_award_money_type;
                public int t_award_money_type
                {
                      get { return m_t_award_money_type; }
                      set { m_t_award_money_type = value; }
                }
                      
             private ObscuredInt m_t_award_money;
                public int t_award_money
                {
                      get { return m_t_award_money; }
                      set { m_t_award_money = value; }
                }
            		

			        /// <summary>
			        /// Reads an int, a string, two ints, a string and two ints, matching the
			        /// stream's layout. Changing the order misreads every later column.
			        /// </summary>
			        public void LoadData(DataInputStream dis)
                    {
                        // With a null stream nothing is read and no field changes.
                        if (dis == null)
                            return;
                         
                      this.m_t_id = dis.ReadInt();
                      this.t_title = dis.ReadUTF();
                      this.m_t_type = dis.ReadInt();
                      this.m_t_parm = dis.ReadInt();
                      this.t_award_item = dis.ReadUTF();
                      this.m_t_award_money_type = dis.ReadInt();
                      this.m_t_award_money = dis.ReadInt();
                              
			        }
        }
	}
}
