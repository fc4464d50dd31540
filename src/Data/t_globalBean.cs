/*
 * Holds one record of a three-column table: two ints kept encrypted in ObscuredInt fields behind
 * int properties, and one string. LoadData reads them from a DataInputStream as int, int, then
 * string.
 */
using Data;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Data {
	namespace Beans {
		public class t_globalBean
        {        
             private ObscuredInt m_t_id;
                public int t_id
                {
                      get { return m_t_id; }
                      set { m_t_id = value; }
                }
                      
             private ObscuredInt m_t_int_param;
                public int t_int_param
                {
                      get { return m_t_int_param; }
                      set { m_t_int_param = value; }
                }
                      
                /// <summary>
                /// Plain string column, null until LoadData assigns it.
                /// </summary>
                public string t_string_param { get; set; }
            		

			        /// <summary>
			        /// A null stream leaves all three properties unchanged. Otherwise exactly three
			        /// values are consumed from it.
			        /// </summary>
			        public void LoadData(DataInputStream dis)
                    {
                        if (dis == null)
                            return;
                         
                      this.m_t_id = dis.ReadInt();
                      this.m_t_int_param = dis.ReadInt();
                      this.t_string_param = dis.ReadUTF();
                              
			        }
        }
	}
}
